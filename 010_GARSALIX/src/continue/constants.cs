/*
 * Tokenizes and slices raw PDF syntax held in byte arrays. getDataType classifies the token at an
 * index. Most readers (numbers, tokens, strings, arrays, dictionaries, indirect references, object
 * headers) skip leading whitespace, cut a byte range and report through an out index where the
 * next read should start. Callers chain them by feeding that index back in, as parseObject does
 * when it walks a dictionary into key/value byte arrays and ReadObjectValue does when it strips an
 * "N G obj" wrapper. Parse failures surface as PDFParserException through showParserError; all
 * members are static and keep no state.
 */
namespace @continue {
using System;

using System.Text;

using System.Collections;

/// <summary>
/// Holds only static helpers; the protected constructor blocks instantiation from outside the class
/// and its subclasses.
/// </summary>
internal class constants
{
    protected constants()
    {
    }
    /// <summary>
    /// Matches the six PDF whitespace bytes: NUL, tab, line feed, form feed, carriage return and
    /// space.
    /// </summary>
    public static bool isPDFSpaceChar(byte b)
    {
        switch (b)
        {
        case (byte) 0:
        case (byte) 9:
        case (byte) 10:
        case (byte) 12:
        case (byte) 13:
        case (byte) 32:
            return true;
        }
        return false;
    }
    /// <summary>
    /// Matches the delimiter bytes ( ) &lt; &gt; [ ] { } and /, which end a number, name or keyword
    /// token just as whitespace does.
    /// </summary>
    public static bool isPDFSpaceDelimeter(byte b)
    {
        return b == 40 || b == 41 || b == 60 || b == 62 || b == 91 || b == 93 || b == 123 || b == 125 || b == 47 ;
    }
    /// <summary>
    /// True when the lookahead in getDataType sees the "N G R" pattern at the start, e.g. "12 0 R";
    /// a bare "12" gives Number instead.
    /// </summary>
    public static bool isIndirectRef(byte[] b)
    {
        return GetFirstTokenType(b) == global::boolean.@continue.IndirectReference;
    }
    /// <summary>
    /// Reads two integers in sequence, the second starting where the first stopped, e.g. "612 792"
    /// gives 612 and 792. A null input leaves both at -1, while non-numeric text makes getInteger
    /// throw.
    /// </summary>
    public static void splitWidthHeight(byte[] b, out int nWidth, out int nHeight)
    {
        nWidth = -1;
        nHeight = -1;
        if (b != null)
        {
            int nIndex = 0;
            nWidth = getInteger(b, out nIndex);
            nHeight = getInteger(b, nIndex, out nIndex);
        }
    }
    /// <summary>
    /// Splits a top-level array into raw element slices. Scanning starts at index 1, just past a
    /// '[' in the first byte, and stops once getDataType reports None or Invalid, which is what the
    /// closing ']' yields. For example, "[0 0 612 792]" gives the four slices "0", "0", "612" and
    /// "792", and "[1 0 R]" gives the single slice "1 0 R". Input that does not start with an array
    /// gives an empty list.
    /// </summary>
    public static ArrayList ReadArrayElements(byte[] mediaBox)
    {
        ArrayList retVal = new ArrayList();
        if (GetFirstTokenType(mediaBox) == global::boolean.@continue.Array)
        {
            int nStartIndex = 1;
            while ((getDataType(mediaBox, nStartIndex, 0) != global::boolean.@continue.None) && (getDataType(mediaBox, nStartIndex, 0) != global::boolean.@continue.Invalid))
            {
                byte[] dataFrag = ReadObjectAt(mediaBox, nStartIndex, out nStartIndex);
                retVal.Add(dataFrag);
            }
        }
        return retVal;
    }
    /// <summary>
    /// Parses each element with ReadFloat, so one non-numeric element, such as a name or a nested
    /// array, makes the whole call throw PDFParserException.
    /// </summary>
    public static float[] ReadFloatArray(byte[] mediaBox)
    {
        ArrayList arlArrayItems = ReadArrayElements(mediaBox);
        float[] retVal = new float[arlArrayItems.Count];
        int nIndex = 0;
        byte[] dataFrag;
        foreach (byte[] dataFrag_loopVariable in arlArrayItems)
        {
            dataFrag = dataFrag_loopVariable;
            retVal[nIndex] = ReadFloat(dataFrag);
            nIndex++;
        }
        return retVal;
    }
    /// <summary>
    /// Same flow as ReadFloatArray, but each element goes through ReadInt, which truncates toward
    /// zero: "3.7" gives 3 and "-2.5" gives -2.
    /// </summary>
    public static int[] ReadIntArray(byte[] mediaBox)
    {
        ArrayList arlArrayItems = ReadArrayElements(mediaBox);
        int[] retVal = new int[arlArrayItems.Count];
        int nIndex = 0;
        byte[] dataFrag;
        foreach (byte[] dataFrag_loopVariable in arlArrayItems)
        {
            dataFrag = dataFrag_loopVariable;
            retVal[nIndex] = ReadInt(dataFrag);
            nIndex++;
        }
        return retVal;
    }
    /// <summary>
    /// Assigns the first four numbers of the array, in order, to t, l, b and r. Any missing
    /// position stays 0, so "[10 20]" yields t=10, l=20, b=0 and r=0.
    /// </summary>
    public static void breakIntoTLBR(byte[] mediaBox, out float t, out float l, out float b, out float r)
    {
        t = l = b = r = 0;
        float[] mBox = ReadFloatArray(mediaBox);
        if (mBox != null)
        {
            if (mBox.Length > 0)
            {
                t = mBox[0];
            }
            if (mBox.Length > 1)
            {
                l = mBox[1];
            }
            if (mBox.Length > 2)
            {
                b = mBox[2];
            }
            if (mBox.Length > 3)
            {
                r = mBox[3];
            }
        }
    }
    public static global::boolean.@continue GetFirstTokenType(byte[] b)
    {
        return getDataType(b, 0, 0);
    }
    /// <summary>
    /// Classifies the token at nStartIndex after skipping whitespace, using its first byte and a
    /// fixed keyword match. nDepth drives a two-token lookahead for numbers: a number followed by
    /// whitespace probes the next token one level deeper, and only at depth 2 can 'R' or "obj" be
    /// recognised. So "12 0 R" is IndirectReference, "12 0 obj" is ObjectStart, and "5 /X" falls
    /// back to Number. Null input, or only whitespace left, gives None.
    /// </summary>
    public static global::boolean.@continue getDataType(byte[] b, int nStartIndex, int nDepth)
    {
        if (b == null)
        {
            return global::boolean.@continue.None;
        }
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        if (i == b.Length)
        {
            return global::boolean.@continue.None;
        }
        global::boolean.@continue dataType = global::boolean.@continue.None;
        switch (b[i])
        {
            case (byte) '%':
                // COMMENT
                dataType = global::boolean.@continue.Comment;
                break;
            case (byte) '/':
                // NAME
                dataType = global::boolean.@continue.Name;
                break;
            // '#' counts as a string because ReadStringObjectAt prefixes its decoded output with
            // '#', so such output is classified String again.
            case (byte) '#':
            case (byte) '(':
                // STRING
                dataType = global::boolean.@continue.String;
                break;
            // A single '<' opens a hex string and "<<" opens a dictionary; a '<' in the last byte
            // cannot be told apart and is Invalid.
            case (byte) '<':
                // STRING or DICTIONARY
                if (((i + 1) < b.Length))
                {
                    if (b[i + 1] == (byte) '<')
                    {
                        dataType = global::boolean.@continue.Dictionary;
                    }
                    else
                    {
                        dataType = global::boolean.@continue.String;
                    }
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            case (byte) '[':
                // ARRAY
                dataType = global::boolean.@continue.Array;
                break;
            case (byte) '-':
            case (byte) '.':
            case (byte) '0':
            case (byte) '1':
            case (byte) '2':
            case (byte) '3':
            case (byte) '4':
            case (byte) '5':
            case (byte) '6':
            case (byte) '7':
            case (byte) '8':
            case (byte) '9':
                // NUMBER
                while ((i < b.Length) && (!isPDFSpaceChar(b[i]) && !isPDFSpaceDelimeter(b[i])))
                {
                    i++;
                }
                // A number ended by a delimiter or by the buffer end is plain Number. One ended by
                // whitespace may begin "N G R" or "N G obj", so the next token is classified one
                // level deeper, and only a Number, IndirectReference or ObjectStart result is
                // passed up. Trace for "12 0 R": depth 0 reads "12", depth 1 reads "0", and depth
                // 2 sees 'R'.
                if ((i == b.Length) || isPDFSpaceDelimeter(b[i]))
                {
                    dataType = global::boolean.@continue.Number;
                }
                else if ((nDepth < 2))
                {
                    dataType = getDataType(b, i, nDepth + 1);
                    switch (dataType)
                    {
                        case global::boolean.@continue.Number:
                        case global::boolean.@continue.IndirectReference:
                        case global::boolean.@continue.ObjectStart:
                            break;
                        default:
                            dataType = global::boolean.@continue.Number;
                            break;
                    }
                }
                else
                {
                    // Depth 2 ends the lookahead, so for "1 2 3" the third number is reported as
                    // Number without probing further.
                    dataType = global::boolean.@continue.Number;
                }
                break;
            // 'R' only counts at depth 2, that is, as the third token of "N G R"; met at depth 0
            // or 1 it is Invalid.
            case (byte) 'R':
            case (byte) 'r':
                // IndirectReference
                if ((nDepth == 2))
                {
                    dataType = global::boolean.@continue.IndirectReference;
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            case (byte) 'F':
            case (byte) 'T':
            case (byte) 'f':
            case (byte) 't':
                // true or false
                bool isTrue = ((i + 3) < b.Length) && ((((((b[i] == 't') && (b[i + 1] == 'r')) && (b[i + 2] == 'u')) && (b[i + 3] == 'e'))));
                // The byte checks are lowercase only: "true", "false" and "trailer" match, while a
                // leading 'T' or 'F' ends up Invalid.
                bool isFalse = ((i + 4) < b.Length) && (((((((b[i] == 'f') && (b[i + 1] == 'a')) && (b[i + 2] == 'l')) && (b[i + 3] == 's')) && (b[i + 4] == 'e'))));
                bool isTrailer = ((i + 6) < b.Length) && (((((((((b[i] == 't') && (b[i + 1] == 'r')) && (b[i + 2] == 'a')) && (b[i + 3] == 'i')) && (b[i + 4] == 'l')) && (b[i + 5] == 'e')) && (b[i + 6] == 'r'))));
                if ((isTrue || isFalse))
                {
                    dataType = global::boolean.@continue.Boolean;
                }
                else if ((isTrailer))
                {
                    dataType = global::boolean.@continue.Trailer;
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            case (byte) 'n':
                if (((i + 3) < b.Length) && (b[i] == 'n') && (b[i + 1] == 'u') && (b[i + 2] == 'l') && (b[i + 3] == 'l'))
                {
                    dataType = global::boolean.@continue.Null;
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            // As with "null" and "endobj", "obj" is matched by its bytes alone, without checking
            // what follows them.
            case (byte) 'o':
                if (((i + 2) < b.Length) && (b[i] == 'o') && (b[i + 1] == 'b') && (b[i + 2] == 'j'))
                {
                    dataType = global::boolean.@continue.ObjectStart;
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            case (byte) 'e':
                if (((i + 5) < b.Length) && ((((b[i] == 'e') && (b[i + 1] == 'n') && (b[i + 2] == 'd') && (b[i + 3] == 'o') && (b[i + 4] == 'b')) && (b[i + 5] == 'j'))))
                {
                    dataType = global::boolean.@continue.ObjectEnd;
                }
                else
                {
                    dataType = global::boolean.@continue.Invalid;
                }
                break;
            default:
                // unknown
                dataType = global::boolean.@continue.Invalid;
                break;
        }
        return dataType;
    }
    public static int ReadInt(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return getInteger(data, nStartIndex, out nEndIndex);
    }
    public static int getInteger(byte[] b, out int nLastIndex)
    {
        return getInteger(b, 0, out nLastIndex);
    }
    /// <summary>
    /// Casts the parsed float to int, truncating toward zero; the out index is the one ReadFloatAt
    /// reports.
    /// </summary>
    public static int getInteger(byte[] b, int nStartIndex, out int nLastIndex)
    {
        return (int)ReadFloatAt(b, nStartIndex, out nLastIndex);
    }
    public static float ReadFloat(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadFloatAt(data, nStartIndex, out nEndIndex);
    }
    public static float ReadFloat(byte[] b, out int nEndIndex)
    {
        return ReadFloatAt(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Reads one number, after any whitespace, up to the next whitespace or delimiter, and parses
    /// it with the invariant culture so '.' is always the decimal point. nEndIndex ends just past
    /// the text, e.g. on the ']' in "612]". Text that float.Parse rejects, including an empty token
    /// at the buffer end, makes showParserError throw, so the default 0 is never returned for bad
    /// input.
    /// </summary>
    public static float ReadFloatAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        while ((nEndIndex < b.Length) && (!isPDFSpaceChar(b[nEndIndex]) && !isPDFSpaceDelimeter(b[nEndIndex])))
        {
            nEndIndex++;
        }
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);
        string snNumber = Encoding.ASCII.GetString(data);
        float nNumber = 0;
        try
        {
            nNumber = float.Parse(snNumber, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            showParserError("Can not parse numerical value.", b, nStartIndex);
        }
        return nNumber;
    }

    /// <summary>
    /// Reads the first token of b from index 0 through ReadTokenAt.
    /// </summary>
    public static string ReadToken(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadTokenAt(data, nStartIndex, out nEndIndex);
    }

    public static string ReadToken(byte[] b, out int nEndIndex)
    {
        return ReadTokenAt(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Returns compound values (array, N G R reference, N G obj header, dictionary) as their whole
    /// text, trimmed. Anything else is read as one token from the current byte, keeping a leading
    /// '/', up to the next whitespace or delimiter. For "/Type /Page" this returns "/Type" with
    /// nEndIndex on the space.
    /// </summary>
    public static string ReadTokenAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        global::boolean.@continue dataType = getDataType(b, i, 0);
        byte[] data = null;
        switch (dataType)
        {
            case global::boolean.@continue.Array:
                data = getArray(b, i, out nEndIndex);
                return Encoding.ASCII.GetString(data).Trim();
            case global::boolean.@continue.IndirectReference:
                data = getIndirectReference(b, i, out nEndIndex);
                return Encoding.ASCII.GetString(data).Trim();
            case global::boolean.@continue.ObjectStart:
                data = ReadObjectBlockAt(b, i, out nEndIndex);
                return Encoding.ASCII.GetString(data).Trim();
            case global::boolean.@continue.Dictionary:
                data = ReadDictionaryAt(b, i, out nEndIndex);
                return Encoding.ASCII.GetString(data).Trim();
            default:
                // The '/' that starts a name is itself a delimiter, so it is consumed first;
                // otherwise the scan below would stop at once.
                if ((nEndIndex < b.Length) && (b[nEndIndex] == '/'))
                {
                    nEndIndex++;
                }
                while ((nEndIndex < b.Length) && (!isPDFSpaceChar(b[nEndIndex]) && !isPDFSpaceDelimeter(b[nEndIndex])))
                {
                    nEndIndex++;
                }
                data = new byte[nEndIndex - i];
                Array.Copy(b, i, data, 0, data.Length);
                string name = Encoding.ASCII.GetString(data);
                return name;
        }
    }

    public static byte[] ReadStringObject(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadStringObjectAt(data, nStartIndex, out nEndIndex);
    }

    public static byte[] ReadStringObject(byte[] b, out int nEndIndex)
    {
        return ReadStringObjectAt(b, 0, out nEndIndex);
    }

    public static byte[] ReadStringObjectAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        bool exclusiveEscapes;
        if ((nEndIndex < b.Length) && (b[nEndIndex] == '<'))
        { // hex, skip it
            // A hex string ends at the first '>'; the increment after this branch takes that '>'
            // into the slice.
            while ((nEndIndex < b.Length) && (b[nEndIndex] != ('>')))
            {
                nEndIndex++;
            }
        }
        else
        {
            exclusiveEscapes = false;
            int nDepth = 0;
            while ((nEndIndex < b.Length) && !exclusiveEscapes)
            {
                // A ')' closes the string only when an even number of backslashes precede it and
                // every unescaped '(' before it has been matched. In "(a\\)" the two backslashes
                // escape each other, so the ')' ends the string.
                if ((b[nEndIndex] == ')') || (b[nEndIndex] == '('))
                {
                    // check escape value
                    int nEscape = 0;
                    // Counts the consecutive backslashes directly before the parenthesis; an odd
                    // count means it is escaped and leaves nDepth unchanged.
                    int nBwIndex = (nEndIndex - 1);
                    while ((nBwIndex >= 0) && (b[nBwIndex] == '\\'))
                    {
                        nBwIndex--;
                        nEscape++;
                    }
                    if (nEscape % 2 == 0)
                    {
                        // For "(a(b)c)" the depth goes 1, 2, 1, and the last ')' brings it to 0,
                        // which stops the scan.
                        nDepth += (b[nEndIndex] == '(') ? 1 : -1;
                    }
                    exclusiveEscapes = (b[nEndIndex] == ')') && (nEscape % 2 == 0) && (nDepth <= 0);
                }
                // When the closing ')' is found, the loop stops with nEndIndex still on it.
                if ((!exclusiveEscapes))
                {
                    nEndIndex++;
                }
            }
        }
        // Steps past the closing ')' or '>' so it becomes part of the slice; if the buffer ended
        // first, nothing is added.
        if ((nEndIndex < b.Length))
        {
            nEndIndex++;
        }
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);

        data = global::@byte.@catch.DecodeString(data);
        byte[] tmp = new byte[data.Length + 1];
        tmp[0] = (byte) '#';
        Array.Copy(data, 0, tmp, 1, data.Length);
        return tmp;
    }

    public static byte[] getIndirectReference(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return getIndirectReference(data, nStartIndex, out nEndIndex);
    }

    public static byte[] getIndirectReference(byte[] b, out int nEndIndex)
    {
        return getIndirectReference(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Takes everything from the first non-whitespace byte through the first 'R' or 'r', so "12 0 R
    /// /X" gives "12 0 R". With no 'R' left, showParserError throws.
    /// </summary>
    public static byte[] getIndirectReference(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        while ((nEndIndex < b.Length) && ((b[nEndIndex] != 'R') && (b[nEndIndex] != 'r')))
        {
            nEndIndex++;
        }
        if ((nEndIndex == b.Length))
        {
            showParserError("Invalid indirect reference.", b, i);
        }
        nEndIndex++;
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);
        return data;
    }

    /// <summary>
    /// Consumes at most one leading delimiter and then the run of non-space, non-delimiter bytes.
    /// So "/Name" comes out whole, and a lone "]" or "&gt;" still advances by one byte; parseObject
    /// relies on that to step over tokens it ignores.
    /// </summary>
    public static byte[] getNamedObjectName(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        if ((nEndIndex < b.Length) && (isPDFSpaceDelimeter(b[nEndIndex])))
        {
            nEndIndex++;
        }
        while ((nEndIndex < b.Length) && (!isPDFSpaceChar(b[nEndIndex]) && !isPDFSpaceDelimeter(b[nEndIndex])))
        {
            nEndIndex++;
        }
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);
        return data;
    }

    /// <summary>
    /// Returns the text from index 0 up to and including the first "obj", through
    /// ReadObjectBlockAt.
    /// </summary>
    public static byte[] getObjectStart(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadObjectBlockAt(data, nStartIndex, out nEndIndex);
    }

    public static byte[] getObjectStart(byte[] b, out int nEndIndex)
    {
        return ReadObjectBlockAt(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Returns the text from the first non-whitespace byte through the first "obj", so "12 0 obj
    /// &lt;&lt;...&gt;&gt;" gives "12 0 obj", with nEndIndex just after the 'j'. When no "obj" is
    /// left, showParserError throws.
    /// </summary>
    public static byte[] ReadObjectBlockAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        while ((nEndIndex + 2 < b.Length) && (b[nEndIndex] != 'o' || b[nEndIndex + 1] != 'b' || b[nEndIndex + 2] != 'j'))
        {
            nEndIndex++;
        }
        if ((nEndIndex + 2 >= b.Length))
        {
            showParserError("Invalid object definition.", b, i);
        }
        nEndIndex++;
        nEndIndex++;
        nEndIndex++;
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);
        return data;
    }

    /// <summary>
    /// Reads the rest of the current line from index 0 through getLineString.
    /// </summary>
    public static byte[] ReadObjectBlock(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return getLineString(data, nStartIndex, out nEndIndex);
    }

    public static byte[] ReadObjectBlock(byte[] b, out int nEndIndex)
    {
        return getLineString(b, 0, out nEndIndex);
    }

    /// <summary>
    /// First skips whitespace, which includes CR and LF and therefore any blank lines. It then
    /// returns the bytes up to, but not including, the next CR or LF; nEndIndex stays on that line
    /// break or at the buffer end. Comment skipping uses this to drop a "%..." line.
    /// </summary>
    public static byte[] getLineString(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        while ((nEndIndex < b.Length) && (((b[nEndIndex] != '\r') && (b[nEndIndex] != '\n'))))
        {
            nEndIndex++;
        }
        byte[] data = new byte[nEndIndex - i];
        Array.Copy(b, i, data, 0, data.Length);
        return data;
    }

    /// <summary>
    /// Reads the first value of b with ReadObjectAt.
    /// </summary>
    public static byte[] getSimpleValue(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadObjectAt(data, nStartIndex, out nEndIndex);
    }

    public static byte[] getSimpleValue(byte[] b, out int nEndIndex)
    {
        return ReadObjectAt(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Dispatches on the token type. Arrays, N G R references, dictionaries and strings go to their
    /// readers, and a string comes back decoded with the '#' prefix. Every other type, including a
    /// header that getDataType reports as ObjectStart, is cut as a single token, so for "12 0 obj"
    /// only "12" is returned.
    /// </summary>
    public static byte[] ReadObjectAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        byte[] thisLine = null;
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        global::boolean.@continue dataType = getDataType(b, i, 0);
        switch (dataType)
        {
            case global::boolean.@continue.Array:
                return getArray(b, i, out nEndIndex);
            case global::boolean.@continue.IndirectReference:
                return getIndirectReference(b, i, out nEndIndex);
            case global::boolean.@continue.Dictionary:
                return ReadDictionaryAt(b, i, out nEndIndex);
            case global::boolean.@continue.String:
                return ReadStringObjectAt(b, i, out nEndIndex);
        }
        if ((nEndIndex < b.Length) && (b[nEndIndex] == '/'))
        {
            nEndIndex++;
        }
        while ((nEndIndex < b.Length) && (!isPDFSpaceChar(b[nEndIndex]) && !isPDFSpaceDelimeter(b[nEndIndex])))
        {
            nEndIndex++;
        }
        thisLine = new byte[nEndIndex - i];
        Array.Copy(b, i, thisLine, 0, thisLine.Length);
        return thisLine;
    }

    /// <summary>
    /// Walks a dictionary's bytes into a key/value map, starting at index 2, past a "&lt;&lt;"
    /// expected in the first two bytes, and holding at most one pending key. A name with no pending
    /// key becomes the key. A later name is taken as that key's value, unless itemsToBeStored holds
    /// it, in which case it replaces the pending key. Keys keep their '/'; values are raw byte
    /// slices or ASCII token bytes.
    /// </summary>
    public static global::@break.@class parseObject(byte[] data, Hashtable itemsToBeStored)
    {
        global::@break.@class dictionaryData = new global::@break.@class();
        int i = 2;
        int nObjectEndIndex = i;

        string currentNameKey = "";
        byte[] currentValue = null;
        // i and dataType are refreshed after every token, and each branch moves i forward; a
        // branch that did not would make the loop classify the same token forever.
        global::boolean.@continue dataType = getDataType(data, i, 0);
        // For "<</Type /Page /Count 3>>" with no itemsToBeStored: "/Type" becomes the key and
        // "/Page" its value, and "/Count" maps to "3". Each '>' is then Invalid and skipped one
        // byte at a time until getDataType returns None.
        while (dataType != global::boolean.@continue.None)
        {
            if (dataType == global::boolean.@continue.Name && (currentNameKey == ""))
            {
                currentNameKey = ReadTokenAt(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                dataType = getDataType(data, i, 0);
                continue;
            }
            if ((dataType == global::boolean.@continue.Name))
            {
                string tKey = ReadTokenAt(data, i, out nObjectEndIndex);
                if ((itemsToBeStored != null) && (itemsToBeStored[tKey] != null))
                {
                    currentNameKey = tKey;
                    i = nObjectEndIndex;
                    dataType = getDataType(data, i, 0);
                    continue;
                }
                else
                {
                    currentValue = Encoding.ASCII.GetBytes(tKey);
                }
                i = nObjectEndIndex;
            }
            if ((dataType == global::boolean.@continue.Comment))
            {
                // ignore
                getLineString(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                dataType = getDataType(data, i, 0);
                continue;
            }
            if ((dataType == global::boolean.@continue.Array))
            {
                // add Array
                currentValue = getArray(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
            }
            if ((dataType == global::boolean.@continue.Boolean))
            {
                string tKey = ReadTokenAt(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentValue = Encoding.ASCII.GetBytes(tKey);
            }
            if ((dataType == global::boolean.@continue.Dictionary))
            {
                // add object
                if ((currentNameKey != ""))
                {
                    currentValue = ReadDictionaryAt(data, i, out nObjectEndIndex);
                    i = nObjectEndIndex;
                }
                else
                {
                    // With no pending key, the nested "<<" is only stepped over, so its entries
                    // are read as if they belonged to this level.
                    i += 2;
                }
            }
            if ((dataType == global::boolean.@continue.IndirectReference))
            {
                // add indirect
                currentValue = getIndirectReference(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
            }
            if ((dataType == global::boolean.@continue.String))
            {
                // add object string
                currentValue = ReadStringObjectAt(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
            }
            if ((dataType == global::boolean.@continue.Number))
            {
                string tKey = ReadTokenAt(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentValue = Encoding.ASCII.GetBytes(tKey);
            }
            // A null value clears the pending key, so that entry is never stored.
            if ((dataType == global::boolean.@continue.Null))
            {
                ReadTokenAt(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentNameKey = "";
            }
            // Stray tokens, including each '>' of the closing ">>", are skipped one at a time and
            // cancel any pending key.
            if ((dataType == global::boolean.@continue.Invalid))
            {
                // ignore
                getNamedObjectName(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentNameKey = "";
            }
            // "obj" and "endobj" are skipped the same way and also cancel the pending key.
            if ((dataType == global::boolean.@continue.ObjectStart))
            {
                // ignore
                getNamedObjectName(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentNameKey = "";
            }
            if ((dataType == global::boolean.@continue.ObjectEnd))
            {
                // ignore
                getNamedObjectName(data, i, out nObjectEndIndex);
                i = nObjectEndIndex;
                currentNameKey = "";
            }
            // Stores the pair as soon as a value has been read, then clears the key so the next
            // name starts a new entry.
            if ((currentNameKey != ""))
            {
                dictionaryData[currentNameKey] = currentValue;
                currentNameKey = "";
            }
            dataType = getDataType(data, i, 0);
        }
        return dictionaryData;
    }

    public static global::boolean.@continue ReadObjectHeaderToken(byte[] data)
    {
        byte[] realData = data;
        int nObjEndIndex = 0;
        return ReadObjectHeaderToken(realData, out nObjEndIndex);
    }

    // for PDFObjectFile generation, object no and revision number will be put into header
    // while they should be stripped
    public static global::boolean.@continue ReadObjectHeaderToken(byte[] data, out int nObjectEndIndex)
    {
        return ReadObjectHeaderTokenAt(data, 0, out nObjectEndIndex);
    }

    // for PDFObjectFile generation, object no and revision number will be put into header
    // while they should be stripped
    public static global::boolean.@continue ReadObjectHeaderTokenAt(byte[] data, int nObjectStartIndex, out int nObjectEndIndex)
    {
        // Consumes the "N G obj" header and returns the type of the first token after it, skipping
        // comment lines. nObjectEndIndex ends just after "obj" or after the last skipped comment
        // line. Because getDataType looks ahead, a normal "12 0 obj" header is reported as
        // ObjectStart at the first position and read whole by ReadTokenAt through
        // ReadObjectBlockAt. The Number branches eat the first two tokens one at a time only when
        // the lookahead did not resolve the header; any other first token throws via
        // showParserError.
        int i = nObjectStartIndex;
        int nStartIndex = nObjectStartIndex;
        global::boolean.@continue dataType = getDataType(data, i, 0);
        switch (dataType)
        {
            case global::boolean.@continue.Number:
                break;
            case global::boolean.@continue.ObjectStart:
                break;
            default:
                showParserError("Unexpected token found on first position.", data, i);
                break;
        }
        if ((dataType == global::boolean.@continue.Number))
        {
            // first one is like 14, so eat it
            ReadTokenAt(data, i, out nStartIndex);
            i = nStartIndex;
        }
        else
        {
            ReadTokenAt(data, i, out nObjectEndIndex);
            dataType = getDataType(data, nObjectEndIndex, 0);
            while ((dataType == global::boolean.@continue.Comment))
            {
                getLineString(data, nObjectEndIndex, out nObjectEndIndex);
                dataType = getDataType(data, nObjectEndIndex, 0);
            }
            return dataType;
        }
        dataType = getDataType(data, i, 0);
        switch (dataType)
        {
            case global::boolean.@continue.Number:
                break;
            case global::boolean.@continue.ObjectStart:
                break;
            default:
                showParserError("Unexpected token found on second position.", data, i);
                break;
        }
        if ((dataType == global::boolean.@continue.Number))
        {
            // second one is the revision number, so eat it
            ReadTokenAt(data, i, out nStartIndex);
            i = nStartIndex;
        }
        else
        {
            ReadTokenAt(data, i, out nObjectEndIndex);
            dataType = getDataType(data, nObjectEndIndex, 0);
            while ((dataType == global::boolean.@continue.Comment))
            {
                getLineString(data, nObjectEndIndex, out nObjectEndIndex);
                dataType = getDataType(data, nObjectEndIndex, 0);
            }
            return dataType;
        }
        dataType = getDataType(data, i, 0);
        if (dataType != global::boolean.@continue.ObjectStart)
        {
            showParserError("Unexpected token found on third position.", data, i);
        }
        // third one shoud be like obj, so eat it
        ReadTokenAt(data, i, out nObjectEndIndex);
        dataType = getDataType(data, nObjectEndIndex, 0);
        while ((dataType == global::boolean.@continue.Comment))
        {
            getLineString(data, nObjectEndIndex, out nObjectEndIndex);
            dataType = getDataType(data, nObjectEndIndex, 0);
        }
        dataType = getDataType(data, nObjectEndIndex, 0);

        return dataType;
    }

    // this clones the data except its object wrapper
    public static byte[] ReadObjectValue(byte[] data)
    {
        // Null input gives null. Leading comment lines are skipped first. If an "N G obj" header
        // follows, only the value after it is returned, e.g. "12 0 obj [1 2] endobj" gives "[1
        // 2]", with a string value coming back decoded and '#'-prefixed. A value type with no
        // branch here, such as an immediate endobj, gives null. Any other input is returned as the
        // same array, not a copy.
        if (data == null)
        {
            return null;
        }
        int i = 0;
        byte[] retVal = null;
        global::boolean.@continue dataType = GetFirstTokenType(data);
        while ((dataType == global::boolean.@continue.Comment))
        {
            getLineString(data, i, out i);
            dataType = getDataType(data, i, 0);
        }
        if ((getDataType(data, i, 0) == global::boolean.@continue.ObjectStart))
        {
            dataType = ReadObjectHeaderTokenAt(data, i, out i);
            if ((dataType == global::boolean.@continue.Array))
            {
                retVal = getArray(data, i, out i);
            }
            if ((dataType == global::boolean.@continue.Dictionary))
            {
                retVal = ReadDictionaryAt(data, i, out i);
            }
            if ((dataType == global::boolean.@continue.IndirectReference))
            {
                retVal = getIndirectReference(data, i, out i);
            }
            if ((dataType == global::boolean.@continue.String))
            {
                retVal = ReadStringObjectAt(data, i, out i);
            }
            if ((dataType == global::boolean.@continue.Boolean || dataType == global::boolean.@continue.Name || dataType == global::boolean.@continue.Null || dataType == global::boolean.@continue.Number))
            {
                string tKey = ReadTokenAt(data, i, out i);
                retVal = Encoding.ASCII.GetBytes(tKey);
            }
            return retVal;
        }
        else
        {
            return data;
        }
    }

    /// <summary>
    /// Skips to the first '&lt;' and past the dictionary, then past the next word and the rest of
    /// that line, plus one line break, so that nStart is on the first data byte. When more than
    /// vSize bytes remain, exactly vSize are copied; otherwise the data is cut at the last
    /// "endstream". Null input or a vSize of zero or less gives null.
    /// </summary>
    public static byte[] retriveDataFromStream(byte[] b, int vSize)
    {
        byte[] retVal = null;
        if (b == null || vSize <= 0)
        {
            return retVal;
        }
        int nStart = 0;
        while ((nStart < b.Length) && (b[nStart] != '<'))
        {
            nStart++;
        }
        ReadDictionaryAt(b, nStart, out nStart);
        while ((nStart < b.Length) && isPDFSpaceChar(b[nStart]))
        { // skip until 1st char
            nStart++;
        }
        while ((nStart < b.Length) && !isPDFSpaceChar(b[nStart]))
        {
            nStart++;
        }
        while ((nStart < b.Length) && (b[nStart] != 13 && b[nStart] != 10))
        {
            nStart++;
        } // to line end
        // CRLF counts as one break; a lone CR or a lone LF is taken alone.
        if ((nStart < b.Length) && b[nStart] == 13)
        {
            nStart++;
            if ((nStart < b.Length) && b[nStart] == 10)
            {
                nStart++;
            }
        }
        else
        {
            if ((nStart < b.Length) && b[nStart] == 10)
            {
                nStart++;
            }
        }
        // A vSize equal to the remaining byte count also falls through to the endstream search.
        if (vSize < (b.Length - nStart))
        {
            retVal = new byte[vSize];
            Array.Copy(b, nStart, retVal, 0, retVal.Length);
        }
        else
        {
            // Scans backward from the last position where the nine-byte "endstream" fits.
            int look = b.Length - 9;
            bool cantFindEnd = (look >= 0) && (b[look] == 'e' && b[look + 1] == 'n' && b[look + 2] == 'd' && b[look + 3] == 's' && b[look + 4] == 't' && b[look + 5] == 'r' && b[look + 6] == 'e' && b[look + 7] == 'a' && b[look + 8] == 'm');
            while ((!cantFindEnd && (look > 0)))
            {
                look--;
                cantFindEnd = (b[look] == 'e' && b[look + 1] == 'n' && b[look + 2] == 'd' && b[look + 3] == 's' && b[look + 4] == 't' && b[look + 5] == 'r' && b[look + 6] == 'e' && b[look + 7] == 'a' && b[look + 8] == 'm');
            }
            if (look > 0)
            {
                // look till the end of line
                look--;
                if (look > 0 && b[look] == 10 && b[look - 1] == 13)
                {
                    look--;
                }
                // A data start beyond look, as when nothing lies between the header line and
                // "endstream", gives null.
                if (look >= nStart)
                {
                    retVal = new byte[look - nStart];
                    Array.Copy(b, nStart, retVal, 0, retVal.Length);
                }
                else
                {
                    retVal = null;
                }
            }
            else
            {
                // No "endstream" found gives null.
                retVal = null;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Always throws PDFParserException carrying the message, the whole buffer as Base64 and the
    /// start index, so no code after a call to it runs.
    /// </summary>
    public static void showParserError(string err, byte[] data, int startIndex)
    {
        string sData = Convert.ToBase64String(data);
        throw new GARSALIX.Components.PDF4NET.PDFParserException(string.Format("\r\n{0}\r\nData: {1}\r\nStart: {2}", err, sData, startIndex));
    }

    /// <summary>
    /// Cuts an array from index 0 through getArray.
    /// </summary>
    public static byte[] ReadObject(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return getArray(data, nStartIndex, out nEndIndex);
    }

    public static byte[] ReadObject(byte[] b, out int nEndIndex)
    {
        return getArray(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Cuts a balanced [ ... ] array, including the closing ']'. Brackets inside a literal string
    /// are ignored: an unescaped '(' switches bracket counting off, and a ')' preceded by an even
    /// number of backslashes turns it back on. For example, "[1 [2] (a]b)] x" gives "[1 [2]
    /// (a]b)]". If the buffer ends before the brackets balance, showParserError throws.
    /// </summary>
    public static byte[] getArray(byte[] b, int nStartIndex, out int nEndIndex)
    {
        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        int nStack = 0;
        bool exclusiveEscapes = false;
        while (nEndIndex < b.Length)
        {
            if (b[nEndIndex] == '[' && !exclusiveEscapes)
            {
                nStack++;
            }
            if (b[nEndIndex] == ']' && !exclusiveEscapes)
            {
                nStack--;
                if (nStack == 0)
                {
                    break;
                }
            }
            if (b[nEndIndex] == '(' && (nEndIndex == 0 || b[nEndIndex - 1] != '\\') && !exclusiveEscapes)
            {
                exclusiveEscapes = true;
            }
            if (b[nEndIndex] == ')')
            {
                if (exclusiveEscapes)
                {
                    // check escape value
                    int nEscape = 0;
                    int nBwIndex = (nEndIndex - 1);
                    while ((b[nBwIndex] == 92))
                    {
                        nBwIndex--;
                        nEscape++;
                    }
                    exclusiveEscapes = !(nEscape % 2 == 0);
                }
            }
            nEndIndex++;
        }
        if ((nEndIndex == b.Length))
        {
            showParserError("Invalid array definition.", b, i);
        }
        nEndIndex++; // ]
        byte[] retVal = new byte[nEndIndex - i];
        Array.Copy(b, i, retVal, 0, retVal.Length);
        return retVal;
    }

    public static byte[] getDictionary(byte[] b)
    {
        byte[] data = b;
        int nStartIndex = 0;
        int nEndIndex = 0;
        return ReadDictionaryAt(data, nStartIndex, out nEndIndex);
    }

    public static byte[] getDictionary(byte[] b, out int nEndIndex)
    {
        return ReadDictionaryAt(b, 0, out nEndIndex);
    }

    /// <summary>
    /// Cuts a balanced &lt;&lt; &gt;&gt; dictionary, keeping nested pairs balanced and ignoring
    /// delimiters inside literal and hex strings. It reports errors against the padded copy.
    /// </summary>
    public static byte[] ReadDictionaryAt(byte[] b, int nStartIndex, out int nEndIndex)
    {
        // The extra zero byte keeps the b[nEndIndex + 1] lookups for "<<" and ">>" in range, even
        // on the last real byte.
        byte[] data = new byte[b.Length + 1];
        Array.Copy(b, 0, data, 0, b.Length);
        b = data;

        int i = nStartIndex;
        for (; (i < b.Length) && isPDFSpaceChar(b[i]); i++)
        {
        }
        nEndIndex = i;
        int nStack = 0;
        bool exclusiveEscapes = false;
        bool isTruncated = false;
        bool inHex = false;
        // For "<</A <</B 1>> /C <AB>>>" the whole text is returned: the nested pair raises and
        // lowers the count, and the '>' that closes "<AB>" is consumed in hex mode, so it is not
        // mistaken for part of the final ">>".
        while (nEndIndex < b.Length)
        {
            // Inside a hex string, every byte up to '>' is skipped, so parentheses and angle
            // brackets there are not interpreted.
            if (inHex)
            {
                if (b[nEndIndex] == '>')
                {
                    inHex = false;
                }
                nEndIndex++;
                continue;
            }
            // A "<<" both nests and sets isTruncated, which makes the loop step over its second
            // '<', so that byte is not read again as the start of a hex string.
            if (b[nEndIndex] == '<' && b[nEndIndex + 1] == '<' && !exclusiveEscapes)
            {
                nStack++;
                isTruncated = true;
            }
            else if (b[nEndIndex] == '<' && !exclusiveEscapes)
            {
                inHex = true;
            }
            // The matching ">>" stops the loop with nEndIndex on its first '>'; a nested one
            // instead skips its second '>' through isTruncated.
            if (b[nEndIndex] == '>' && b[nEndIndex + 1] == '>' && !exclusiveEscapes)
            {
                nStack--;
                if (nStack == 0)
                {
                    break;
                }
                isTruncated = true;
            }
            // Only the byte immediately before '(' is checked for a backslash when entering string
            // mode.
            if (b[nEndIndex] == '(' && (nEndIndex == 0 || b[nEndIndex - 1] != '\\') && !exclusiveEscapes)
            {
                exclusiveEscapes = true;
            }
            if (b[nEndIndex] == ')')
            {
                if (exclusiveEscapes)
                {
                    // check escape value
                    int nEscape = 0;
                    int nBwIndex = (nEndIndex - 1);
                    while ((b[nBwIndex] == '\\'))
                    {
                        nBwIndex--;
                        nEscape++;
                    }
                    exclusiveEscapes = !(nEscape % 2 == 0);
                }
            }
            nEndIndex++;
            if (isTruncated)
            {
                nEndIndex++;
                isTruncated = false;
            }
        }
        // Running out of bytes without a balanced ">>" throws.
        if ((nEndIndex >= b.Length))
        {
            showParserError("Invalid dictionary definition.", b, nStartIndex);
        }
        nEndIndex += 2; // >>
        byte[] retVal = new byte[nEndIndex - i];
        Array.Copy(b, i, retVal, 0, retVal.Length);
        return retVal;
    }

}
}
