/*
 * Lays out text for drawing. It scores a string by its characters, combines two optional objects
 * into a code, and turns an aligned anchor point into a drawing origin. It also splits text into
 * lines that fit a width, picks which of those lines fit a box height under three vertical
 * placements, and counts one character. The string ProcessOutline measures the text with the font,
 * and the width overload picks X and Y offsets from the alignments. DetachSolution then applies
 * those offsets and passes the point to FunctionEventArgs. Every method is static and the class
 * has no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer{
internal class AspectScope
  { 
	public AspectScope()
	{
	}

    /// <summary>
    /// Walks the text and lets each character's tests overwrite a running code. The scan stops
    /// early at the first character that falls in either range tested below, or that passes the
    /// last range test. The returned code therefore comes from the earliest deciding character, or
    /// from the last overwrite if none decides. Empty text returns the starting value, and null
    /// text throws on the Length read.
    /// </summary>
    internal static int DisconnectBookmark(string text)
    {
        int result = FileStream.ProcessOutline(53313);
        for (int i = FileStream.ProcessOutline(53317); 
            i < text.Length; 
            i += FileStream.ProcessOutline(53417))
        {
            if (text[i] <= FileStream.ProcessOutline(53321)
                    ? FileStream.ProcessOutline(53329) != 0
                    : result == FileStream.ProcessOutline(53325))
            {
                result = FileStream.ProcessOutline(53333);
            }

            // Two inclusive character ranges make a character count here outright; any other
            // character is judged by a single comparison on each side.
            bool isWordCharacter;
            if ((text[i] >= FileStream.ProcessOutline(53337) && text[i] <= FileStream.ProcessOutline(53341)) ||
                (text[i] >= FileStream.ProcessOutline(53345) && text[i] <= FileStream.ProcessOutline(53349)))
            {
                isWordCharacter = FileStream.ProcessOutline(53369) != 0;
            }
            else
            {
                isWordCharacter = text[i] < FileStream.ProcessOutline(53353)
                    ? FileStream.ProcessOutline(53365) != 0
                    : (text[i] > FileStream.ProcessOutline(53357) ? 1 : 0) == FileStream.ProcessOutline(53361);
            }
            if (isWordCharacter)
            {
                result = FileStream.ProcessOutline(53373);
                break;
            }

            if (text[i] < FileStream.ProcessOutline(53377)
                    ? FileStream.ProcessOutline(53389) != 0
                    : (text[i] > FileStream.ProcessOutline(53381) ? 1 : 0) == FileStream.ProcessOutline(53385))
            {
                result = FileStream.ProcessOutline(53393);
            }
            if (text[i] < FileStream.ProcessOutline(53397)
                    ? FileStream.ProcessOutline(53409) != 0
                    : (text[i] > FileStream.ProcessOutline(53401) ? 1 : 0) == FileStream.ProcessOutline(53405))
            {
                result = FileStream.ProcessOutline(53413);
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns one of four codes. The first is for both members being present. The second is for
    /// only first.ReplaceFunction being present, the third for only second.ProcessOutline, and
    /// otherwise the starting value stays. When first or its ReplaceFunction is null, the combined
    /// flag comes from a fixed lookup instead of from second.
    /// </summary>
    internal static int FindCondition(PartitionService first, ReferenceStream second)
    {
        int result = FileStream.ProcessOutline(53421);
        bool both;
        if (first != null && first.ReplaceFunction != null)
        {
            both = second == null ? FileStream.ProcessOutline(53425) != 0 : second.ProcessOutline != null;
        }
        else
        {
            both = FileStream.ProcessOutline(53429) != 0;
        }

        if (both)
        {
            result = FileStream.ProcessOutline(53433);
        }
        else if (first == null ? FileStream.ProcessOutline(53437) != 0 : first.ReplaceFunction != null)
        {
            result = FileStream.ProcessOutline(53441);
        }
        else if (second == null ? FileStream.ProcessOutline(53445) != 0 : second.ProcessOutline != null)
        {
            result = FileStream.ProcessOutline(53449);
        }
        return result;
    }

    /// <summary>
    /// Measures the text with font.ReplaceWindow, then leaves all offset and rounding work to the
    /// width overload. Any change in measuring only affects callers that pass a string.
    /// </summary>
    internal static void ProcessOutline(string text, ImageQueue font, TextFileStack horizontalAlignment, 
                                         PackageTable verticalAlignment, ref double x, 
                                            ref double y, double size)
    {
        double textWidth = font.ReplaceWindow(text);
        ProcessOutline(textWidth, font, horizontalAlignment, verticalAlignment, ref x, ref y, size);
    }
    /// <summary>
    /// Each alignment value picks one offset. Vertical cases use the font's EnableCommand height,
    /// that height divided by a looked-up divisor, or a fixed value. Horizontal cases use a fixed
    /// value, textWidth divided by a looked-up divisor, or the full textWidth. An alignment that
    /// matches no case keeps the looked-up default offset.
    /// </summary>
    internal static void ProcessOutline(double textWidth, ImageQueue font, TextFileStack horizontalAlignment, 
                                         PackageTable verticalAlignment, ref double x, ref double y, 
                                            double size)
    {
        double offsetX = FileStream.AllocateMenu(53453);
        double offsetY = FileStream.AllocateMenu(53461);
        if ((int) verticalAlignment == FileStream.ProcessOutline(53469))
        {
            offsetY = font.EnableCommand;
        }
        if ((int) verticalAlignment == FileStream.ProcessOutline(53473))
        {
            offsetY = font.EnableCommand / FileStream.AllocateMenu(53477);
        }
        if ((int) verticalAlignment == FileStream.ProcessOutline(53485))
        {
            offsetY = FileStream.AllocateMenu(53489);
        }
        if ((int) horizontalAlignment == FileStream.ProcessOutline(53497))
        {
            offsetX = FileStream.AllocateMenu(53501);
        }
        if ((int) horizontalAlignment == FileStream.ProcessOutline(53509))
        {
            offsetX = textWidth / FileStream.AllocateMenu(53513);
        }
        if ((int) horizontalAlignment == FileStream.ProcessOutline(53521))
        {
            offsetX = textWidth;
        }
        DetachSolution(ref x, ref y, offsetX, offsetY, size);
    }
    /// <summary>
    /// Moves the anchor left by offsetX and down the page by offsetY. For example, x = 100 with
    /// offsetX = 40 gives left = 60, and y = 200 with offsetY = 12 gives top = 212.
    /// FunctionEventArgs receives both the old and the new point and writes the final x and y back
    /// through the ref parameters.
    /// </summary>
    internal static void DetachSolution(ref double x, ref double y, double offsetX, 
        double offsetY, double size) {
        double left = x - offsetX;
        double top = y + offsetY;

        FunctionEventArgs.DisconnectBookmark(x, y, left, top, size, out x, out y);
    }
    /// <summary>
    /// Splits the text into lines by asking font.ClearPage how many characters of the remainder
    /// fit. Each answer is cut off as one line and the remainder moves past it. Text first has one
    /// looked-up substring replaced by another. For example, with 25 characters left, a result of
    /// -10 becomes 10: a 10-character line is added and 15 characters remain.
    /// </summary>
    internal static List<string> AllocateStub(string text, ImageQueue font, ConnectionSet format)
    {
        List<string> lines = new List<string>();
        int length = FileStream.ProcessOutline(53525);
        StringBuilder builder = new StringBuilder(text);
        builder.Replace(DeploymentProvider.FindCondition(342633), DeploymentProvider.FindCondition(1317));
        string remaining = builder.ToString();
        while (true)
        {
            // The width is re-read from format on every pass and widened by a looked-up padding
            // before measuring.
            double width = format.AttachControl;
            length = font.ClearPage(remaining, width + FileStream.AllocateMenu(53529), format);
            // A count equal to the looked-up stop value ends splitting even if text remains, which
            // keeps a zero-progress answer from looping forever.
            if (length == FileStream.ProcessOutline(53537))
            {
                break;
            }
            if (length < FileStream.ProcessOutline(53541))
            {
                length = -length;
            }
            string line = remaining.Substring(FileStream.ProcessOutline(53545), length);
            lines.Add(line);
            // Stops once a line takes the whole remainder, so the last line is never followed by
            // an empty one.
            if (length == remaining.Length)
            {
                break;
            }
            remaining = remaining.Substring(length);
        }
        return lines;
    }
    /// <summary>
    /// Picks which lines fit the box height DisposeControl under one of three placements chosen by
    /// format.DisableVector, and reports where the first kept line sits through firstLinePosition.
    /// When the unlimited flag is set, every line is kept. From a looked-up index on, lineHeight
    /// also includes the BuildLine spacing, so the first lines can use a tighter step.
    /// </summary>
    internal static List<string> AllocateMenu(List<string> lines, XmlFileInfo font, ConnectionSet format, 
                                        out double firstLinePosition) 
    {
        firstLinePosition = FileStream.AllocateMenu(53561);
        double lineHeight = font.DetachSolution.NavigateOptions;
        bool unlimited = ((format.DisposeControl <= FileStream.AllocateMenu(53569)) ? 0 : 1) == FileStream.ProcessOutline(53577);
        List<string> result = new List<string>();
        if ((int) format.DisableVector == FileStream.ProcessOutline(53581))
        {
            firstLinePosition = font.DetachSolution.EnableCommand;
            double usedHeight = FileStream.AllocateMenu(53585);
            for (int i = FileStream.ProcessOutline(53593); 
                i < lines.Count; 
                i += FileStream.ProcessOutline(53609))
            {
                if (unlimited)
                {
                    result.Add(lines[i]);
                }
                else if (usedHeight + lineHeight - format.DisposeControl > FileStream.AllocateMenu(53597))
                {
                    // Setting i to lines.Count ends the loop after its increment, so every
                    // remaining line is dropped once one overflows.
                    i = lines.Count;
                }
                else
                {
                    result.Add(lines[i]);
                    usedHeight += lineHeight;
                    if (i > FileStream.ProcessOutline(53605))
                    {
                        lineHeight = font.DetachSolution.NavigateOptions + format.BuildLine;
                    }
                }
            }
        }
        if ((int) format.DisableVector == FileStream.ProcessOutline(53613))
        {
            // The block height counts the first line at the font's EnableCommand height and every
            // other line at lineHeight plus spacing. The start position centres that block inside
            // DisposeControl by a looked-up divisor.
            double totalHeight = font.DetachSolution.EnableCommand + 
                (lines.Count - FileStream.ProcessOutline(53617)) * (lineHeight + format.BuildLine);
            double position = (format.DisposeControl - totalHeight) / FileStream.AllocateMenu(53621);
            double step = lineHeight;
            for (int i = FileStream.ProcessOutline(53629); 
                i < lines.Count; 
                i += FileStream.ProcessOutline(53637))
            {
                step = i == 0 ? font.DetachSolution.EnableCommand : lineHeight;
                if (unlimited)
                {
                    // Only the first visited line sets firstLinePosition, and only while it still
                    // holds NaN. Later lines cannot move it.
                    if (double.IsNaN(firstLinePosition)) firstLinePosition = position + font.DetachSolution.EnableCommand;
                    result.Add(lines[i]);
                }
                else
                {
                    // Lines whose position has not yet passed the EnableCommand height are skipped
                    // but still advance position. The first line that fits then stops the
                    // skipping, and a line that would pass DisposeControl ends the loop.
                    if (position + lineHeight > font.DetachSolution.EnableCommand)
                    {
                        if (double.IsNaN(firstLinePosition)) firstLinePosition = position + font.DetachSolution.EnableCommand;
                        if (position + step > format.DisposeControl)
                        {
                            i = lines.Count;
                            continue;
                        }
                        result.Add(lines[i]);
                    }
                    position += step;
                    if (i > FileStream.ProcessOutline(53633))
                    {
                        lineHeight = font.DetachSolution.NavigateOptions + format.BuildLine;
                    }
                }
            }
        }
        if ((int) format.DisableVector == FileStream.ProcessOutline(53641))
        {
            // Works upward from the bottom edge. Each kept line is inserted at the front, so the
            // result keeps the original top-to-bottom order even though lines are visited last to
            // first.
            double position = format.DisposeControl;
            for (int i = lines.Count - FileStream.ProcessOutline(53645);
                (i < FileStream.ProcessOutline(53685) ? 1 : 0) == FileStream.ProcessOutline(53689); 
                i -= FileStream.ProcessOutline(53681))
            {
                if (unlimited)
                {
                    if (i == FileStream.ProcessOutline(53649))
                    {
                        firstLinePosition = position;
                    }
                    result.Insert(FileStream.ProcessOutline(53653), lines[i]);
                    position -= lineHeight;
                }
                else
                {
                    if (position - font.DetachSolution.EnableCommand > FileStream.AllocateMenu(53657))
                    {
                        result.Insert(FileStream.ProcessOutline(53665), lines[i]);
                        position -= lineHeight;
                        if (i == FileStream.ProcessOutline(53669))
                        {
                            firstLinePosition = position + lineHeight;
                        }
                    }
                    else
                    {
                        // When the space above runs out, the previous position is recorded as the
                        // first line's place and the index jumps to end the walk.
                        firstLinePosition = position + lineHeight;
                        i = FileStream.ProcessOutline(53673);
                        continue;
                    }
                    if (i > FileStream.ProcessOutline(53677))
                    {
                        lineHeight = font.DetachSolution.NavigateOptions + format.BuildLine;
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Counts exact matches of the character in the text. Null text returns the starting count
    /// instead of throwing.
    /// </summary>
    internal static int GenerateLine(string text, char character)
    {
        int count = FileStream.ProcessOutline(53693);
        if (text != null)
        {
            for (int i = FileStream.ProcessOutline(53697); 
                i < text.Length; 
                i += FileStream.ProcessOutline(53705))
            {
                if (text[i] == character)
                {
                    count += FileStream.ProcessOutline(53701);
                }
            }
        }
        return count;
    }
}
}
