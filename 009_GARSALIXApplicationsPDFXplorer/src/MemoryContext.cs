/*
 * Splits a byte stream of PDF-style syntax into tokens. DisableVector reads the next token: it
 * skips whitespace and % comments, then uses the first byte to choose a reader for names, literal
 * strings, hex strings or numbers, or it classifies a bare word as a keyword. Each reader fills
 * the caller's buffer with the token's decoded bytes and returns how many it stored, and tokenType
 * reports the kind. All instance methods share one stream position, and a byte read only to find
 * where a token ends is pushed back with Seek(-1, Current) so the next call starts on it. The
 * static helpers don't touch the stream.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class MemoryContext
    {
        /// <summary>
        /// Source of every byte. The methods read it forward with ReadByte and rely on Seek(-1,
        /// SeekOrigin.Current) stepping back one byte for their single-byte lookahead, so after any
        /// call the position is just past the token consumed.
        /// </summary>
        private DockingPaneLayout stream;

        internal MemoryContext(DockingPaneLayout stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// True only for the ASCII codes of 0-9, A-F and a-f, the bytes that ProcessOutline turns
        /// into a hex digit value.
        /// </summary>
        internal static bool FindCondition(int value)
        {
            return value >= 65 && value <= 70 || value >= 97 && value <= 102 || value >= 48 &&
                value <= 57;
        }

        /// <summary>
        /// Maps an ASCII hex digit to its value: 'B' (66) gives 66 - 55 = 11, 'b' (98) gives 98 -
        /// 97 + 10 = 11, and '7' (55) gives 7. Any other byte yields 0, so a caller must check the
        /// byte first if 0 has to mean a real digit.
        /// </summary>
        internal static int ProcessOutline(int value)
        {
            if (value >= 65 && value <= 70)
                return value - 55;
            if (value >= 97 && value <= 102)
                return value - 97 + 10;
            if (value >= 48 && value <= 57)
                return value - 48;
            return 0;
        }

        /// <summary>
        /// Classifies a bare word of length bytes by exact, case-sensitive match. The switch on the
        /// first byte narrows the candidates, then the length and every byte must match, so "objx"
        /// or "Obj" fall through to Keyword. Both "true" and "false" give Boolean, which leaves the
        /// caller to tell them apart from the buffer. An empty or negative length also yields
        /// Keyword.
        /// </summary>
        internal static StreamLoader DetachSolution(Byte[] buffer, int length)
        {
            if (length <= 0)
                return StreamLoader.Keyword;
            switch (buffer[0])
            {
                // A lone "R" closes an indirect reference such as "12 0 R".
                case 82:
                    if (length == 1 && buffer[0] == 'R')
                        return StreamLoader.Reference;
                    break;
                case 101:
                    if (length == 6 && buffer[0] == 'e' && buffer[1] == 'n' && buffer[2] == 'd' && buffer[3] == 'o' &&
                        buffer[4] == 'b' && buffer[5] == 'j')
                        return StreamLoader.EndObj;
                    if (length == 9 && buffer[0] == 'e' && buffer[1] == 'n' && buffer[2] == 'd' && buffer[3] == 's' &&
                        buffer[4] == 't' && buffer[5] == 'r' && buffer[6] == 'e' && buffer[7] == 'a' && buffer[8] == 'm')
                        return StreamLoader.EndStream;
                    break;
                case 102:
                    if (length == 5 && buffer[0] == 'f' && buffer[1] == 'a' && buffer[2] == 'l' && buffer[3] == 's' &&
                        buffer[4] == 'e')
                        return StreamLoader.Boolean;
                    break;
                case 110:
                    if (length == 4 && buffer[0] == 'n' && buffer[1] == 'u' && buffer[2] == 'l' && buffer[3] == 'l')
                        return StreamLoader.Null;
                    break;
                case 111:
                    if (length == 3 && buffer[0] == 'o' && buffer[1] == 'b' && buffer[2] == 'j')
                        return StreamLoader.Obj;
                    break;
                case 115:
                    if (length == 6 && buffer[0] == 's' && buffer[1] == 't' && buffer[2] == 'r' && buffer[3] == 'e' &&
                        buffer[4] == 'a' && buffer[5] == 'm')
                        return StreamLoader.Stream;
                    if (length == 9 && buffer[0] == 's' && buffer[1] == 't' && buffer[2] == 'a' && buffer[3] == 'r' &&
                        buffer[4] == 't' && buffer[5] == 'x' && buffer[6] == 'r' && buffer[7] == 'e' && buffer[8] == 'f')
                        return StreamLoader.StartXRef;
                    break;
                case 116:
                    if (length == 4 && buffer[0] == 't' && buffer[1] == 'r' && buffer[2] == 'u' && buffer[3] == 'e')
                        return StreamLoader.Boolean;
                    if (length == 7 && buffer[0] == 't' && buffer[1] == 'r' && buffer[2] == 'a' && buffer[3] == 'i' &&
                        buffer[4] == 'l' && buffer[5] == 'e' && buffer[6] == 'r')
                        return StreamLoader.Trailer;
                    break;
                case 120:
                    if (length == 4 && buffer[0] == 'x' && buffer[1] == 'r' && buffer[2] == 'e' && buffer[3] == 'f')
                        return StreamLoader.XRef;
                    break;
            }
            return StreamLoader.Keyword;
        }

        /// <summary>
        /// Skips a run of bytes that ActivatorScope.DetachSolution accepts, then steps back one so
        /// the first byte it rejects is read by the next call. At end of stream (-1) nothing was
        /// read, so there is no step back.
        /// </summary>
        internal void AllocateStub()
        {
            int tokenByte;
            do
            {
                tokenByte = this.stream.ReadByte();
            } while (ActivatorScope.DetachSolution(tokenByte));
            if (tokenByte != -1)
                this.stream.Seek(-1, SeekOrigin.Current);
        }

        /// <summary>
        /// Skips the rest of a % comment up to and including the first CR or LF, or to end of
        /// stream. With a CRLF ending only the CR is consumed, and the LF is left for the next
        /// read, where DisableVector treats it as whitespace.
        /// </summary>
        internal void AllocateMenu()
        {
            int tokenByte;
            do
            {
                tokenByte = this.stream.ReadByte();
            } while (tokenByte != 13 && tokenByte != 10 && tokenByte != -1);
        }

        /// <summary>
        /// Reads a number token into buffer and returns its length. tokenType starts as Integer and
        /// becomes Real once a '.' is seen. For the input "-12.5 " the buffer gets "-12.5", the
        /// result is 5, the type is Real and the space is left unread. The buffer must hold at
        /// least one byte, because the first accepted byte is stored before any length check.
        /// </summary>
        internal int GenerateLine(Byte[] buffer, out StreamLoader tokenType)
        {
            int initialStreamPos = 0;
            tokenType = StreamLoader.Integer;
            Boolean doubleValueFlag = false;
            Boolean integerValueFlag = false;
            int tokenByte = this.stream.ReadByte();
            switch (tokenByte)
            {
                // At end of stream nothing is stored: the result is 0 with type Integer.
                case -1:
                    break;
                case 46:
                    buffer[initialStreamPos++] = (Byte)tokenByte;
                    tokenType = StreamLoader.Real;
                    doubleValueFlag = true;
                    break;
                case 43:
                case 45:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    buffer[initialStreamPos++] = (Byte)tokenByte;
                    integerValueFlag = true;
                    break;
                // A byte that can't start a number is pushed back, which gives length 0 and type
                // Integer.
                default:
                    this.stream.Seek(-1, SeekOrigin.Current);
                    break;
            }
            // Integer part: digits, '+' and '-' are all appended, so a sign inside the digits is
            // kept as read. The loop also stops when the buffer is full, and any remaining digits
            // stay in the stream.
            if (integerValueFlag)
            {
                Boolean readIntegerDoneFlag = false;
                while (initialStreamPos < buffer.Length)
                {
                    tokenByte = this.stream.ReadByte();
                    switch (tokenByte)
                    {
                        case -1:
                            readIntegerDoneFlag = true;
                            break;
                        // The point is stored and ends the integer loop, so the fraction loop
                        // below takes over.
                        case 46:
                            buffer[initialStreamPos++] = (Byte)tokenByte;
                            tokenType = StreamLoader.Real;
                            doubleValueFlag = true;
                            readIntegerDoneFlag = true;
                            break;
                        case 43:
                        case 45:
                            buffer[initialStreamPos++] = (Byte)tokenByte;
                            break;
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                            buffer[initialStreamPos++] = (Byte)tokenByte;
                            break;
                        default:
                            this.stream.Seek(-1, SeekOrigin.Current);
                            readIntegerDoneFlag = true;
                            break;
                    }
                    if (readIntegerDoneFlag)
                        break;
                }
            }
            // Fraction part, also entered directly when the token began with '.'; only digits are
            // stored.
            if (doubleValueFlag)
            {
                Boolean readDoubleValueFlag = false;
                while (initialStreamPos < buffer.Length)
                {
                    tokenByte = this.stream.ReadByte();
                    switch (tokenByte)
                    {
                        case -1:
                            readDoubleValueFlag = true;
                            break;
                        // A further '.' is consumed but not stored, so "3.1.4" yields "3.14".
                        case 46:
                            break;
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                            buffer[initialStreamPos++] = (Byte)tokenByte;
                            break;
                        // Any other byte ends the number and is pushed back for the next token.
                        default:
                            this.stream.Seek(-1, SeekOrigin.Current);
                            readDoubleValueFlag = true;
                            break;
                    }
                    if (readDoubleValueFlag)
                        break;
                }
            }
            return initialStreamPos;
        }

        /// <summary>
        /// Reads the bytes of a name or bare word into buffer until it meets whitespace (NUL, tab,
        /// LF, FF, CR, space) or a delimiter (% ( ) / &lt; &gt; [ ] { }). That byte is pushed back
        /// so it starts the next token. Returns the count stored; reading also stops at end of
        /// stream or once the buffer is full.
        /// </summary>
        internal int ReplaceFunction(Byte[] buffer)
        {
            int initialStreamPos = 0;
            Boolean replaceFunctionFlag = false;
            while (initialStreamPos < buffer.Length)
            {
                int tokenByte = this.stream.ReadByte();
                switch (tokenByte)
                {
                    case -1:
                        replaceFunctionFlag = true;
                        break;
                    case 0:
                    case 9:
                    case 10:
                    case 12:
                    case 13:
                    case 32:
                    case 37:
                    case 40:
                    case 41:
                    case 47:
                    case 60:
                    case 62:
                    case 91:
                    case 93:
                    case 123:
                    case 125:
                        this.stream.Seek(-1, SeekOrigin.Current);
                        replaceFunctionFlag = true;
                        break;
                    // '#' followed by two hex digits is replaced by the byte they encode: "#41"
                    // gives (4 << 4) + 1 = 65, the letter 'A'.
                    case 35:
                        Boolean skipFlag = true;
                        int positionValue = -1;
                        int offsetValue = -1;
                        int firstByte = this.stream.ReadByte();
                        switch (firstByte)
                        {
                            case -1:
                                buffer[initialStreamPos++] = (Byte)'#';
                                buffer[initialStreamPos++] = (Byte)firstByte;
                                replaceFunctionFlag = true;
                                break;
                            case 48:
                            case 49:
                            case 50:
                            case 51:
                            case 52:
                            case 53:
                            case 54:
                            case 55:
                            case 56:
                            case 57:
                                // Shift binds more loosely than subtraction in C#, so this is
                                // (firstByte - 48) << 4, the high nibble.
                                positionValue = firstByte - 48 << 4;
                                break;
                            case 65:
                            case 66:
                            case 67:
                            case 68:
                            case 69:
                            case 70:
                                positionValue = firstByte - 65 + 10 << 4;
                                break;
                            case 97:
                            case 98:
                            case 99:
                            case 100:
                            case 101:
                            case 102:
                                positionValue = firstByte - 97 + 10 << 4;
                                break;
                            // When the byte after '#' isn't a hex digit, '#' and that byte are
                            // stored as they are and no second digit is read.
                            default:
                                buffer[initialStreamPos++] = (Byte)'#';
                                buffer[initialStreamPos++] = (Byte)firstByte;
                                skipFlag = false;
                                break;
                        }
                        // This break only leaves the inner switch; the check after the outer
                        // switch is what ends the loop.
                        if (replaceFunctionFlag)
                            break;
                        if (skipFlag)
                        {
                            int countDown = this.stream.ReadByte();
                            switch (countDown)
                            {
                                case -1:
                                    buffer[initialStreamPos++] = (Byte)'#';
                                    buffer[initialStreamPos++] = (Byte)firstByte;
                                    replaceFunctionFlag = true;
                                    break;
                                case 48:
                                case 49:
                                case 50:
                                case 51:
                                case 52:
                                case 53:
                                case 54:
                                case 55:
                                case 56:
                                case 57:
                                    offsetValue = countDown - 48;
                                    break;
                                case 65:
                                case 66:
                                case 67:
                                case 68:
                                case 69:
                                case 70:
                                    offsetValue = countDown - 65 + 10;
                                    break;
                                case 97:
                                case 98:
                                case 99:
                                case 100:
                                case 101:
                                case 102:
                                    offsetValue = countDown - 97 + 10;
                                    break;
                                // A non-hex second byte keeps all three bytes literally, so "#4G"
                                // stays "#4G".
                                default:
                                    buffer[initialStreamPos++] = (Byte)'#';
                                    buffer[initialStreamPos++] = (Byte)firstByte;
                                    buffer[initialStreamPos++] = (Byte)countDown;
                                    break;
                            }
                        }
                        if (replaceFunctionFlag)
                            break;
                        // Both nibbles are set only when two hex digits were read; in every other
                        // case the literal bytes were already stored above.
                        if (positionValue != -1 && offsetValue != -1)
                            buffer[initialStreamPos++] = (Byte)(positionValue + offsetValue);
                        break;
                    default:
                        buffer[initialStreamPos++] = (Byte)tokenByte;
                        break;
                }
                if (replaceFunctionFlag)
                    break;
            }
            return initialStreamPos;
        }

        /// <summary>
        /// Decodes a literal string whose opening '(' the caller has already consumed. Balanced
        /// inner parentheses are kept, and the ')' that brings the depth to -1 ends the string
        /// without being stored. Returns the number of bytes stored at that ')' or at end of
        /// stream. If the buffer fills first, the result is buffer.Length and the rest of the
        /// string stays unread.
        /// </summary>
        internal int ResolveControl(Byte[] buffer)
        {
            int initialStreamPos = 0;
            // Default result, kept when the loop ends because the buffer is full.
            int controlStart = buffer.Length;
            int measureSize = 0;
            int offsetMemory = 0;
            int tokenByte = 0;
            while (initialStreamPos < buffer.Length)
            {
                tokenByte = this.stream.ReadByte();
                switch (tokenByte)
                {
                    case -1:
                        controlStart = initialStreamPos;
                        // Setting the position to buffer.Length is how every terminating case
                        // leaves the while loop.
                        initialStreamPos = buffer.Length;
                        break;
                    // An unescaped '(' raises the nesting depth, so "(a(b)c)" is read in full as
                    // "a(b)c".
                    case 40:
                        measureSize++;
                        buffer[initialStreamPos++] = (Byte)tokenByte;
                        break;
                    case 41:
                        measureSize--;
                        if (measureSize == -1)
                        {
                            controlStart = initialStreamPos;
                            initialStreamPos = buffer.Length;
                            break;
                        }
                        buffer[initialStreamPos++] = (Byte)tokenByte;
                        break;
                    case 92:
                        tokenByte = this.stream.ReadByte();
                        switch (tokenByte)
                        {
                            case -1:
                                controlStart = initialStreamPos;
                                initialStreamPos = buffer.Length;
                                break;
                            // A backslash before a line end is a continuation: the break is
                            // dropped and nothing is stored.
                            case 10:
                                break;
                            // After CR, a following LF is also swallowed so that CRLF counts as
                            // one line end; any other byte is pushed back.
                            case 13:
                                tokenByte = this.stream.ReadByte();
                                if (tokenByte != 10 && tokenByte != -1)
                                    this.stream.Seek(-1, SeekOrigin.Current);
                                break;
                            case 40:
                                buffer[initialStreamPos++] = (Byte)'(';
                                break;
                            case 41:
                                buffer[initialStreamPos++] = (Byte)')';
                                break;
                            case 92:
                                buffer[initialStreamPos++] = (Byte)'\\';
                                break;
                            case 98:
                                buffer[initialStreamPos++] = (Byte)'\b';
                                break;
                            case 102:
                                buffer[initialStreamPos++] = (Byte)'\f';
                                break;
                            case 110:
                                buffer[initialStreamPos++] = (Byte)'\n';
                                break;
                            case 114:
                                buffer[initialStreamPos++] = (Byte)'\r';
                                break;
                            case 116:
                                buffer[initialStreamPos++] = (Byte)'\t';
                                break;
                            // Octal escape of one to three digits: "\101" gives 1, then 1*8 + 0 =
                            // 8, then 8*8 + 1 = 65 ('A'). When a byte outside 0-9 ends a shorter
                            // escape, that byte is pushed back.
                            case 48:
                            case 49:
                            case 50:
                            case 51:
                            case 52:
                            case 53:
                            case 54:
                            case 55:
                            case 56:
                            case 57:
                                offsetMemory = tokenByte - 48;
                                tokenByte = this.stream.ReadByte();
                                if (tokenByte >= 48 && tokenByte <= 57)
                                {
                                    offsetMemory = offsetMemory * 8 + (tokenByte - 48);
                                    tokenByte = this.stream.ReadByte();
                                    if (tokenByte >= 48 && tokenByte <= 57)
                                        offsetMemory = offsetMemory * 8 + (tokenByte - 48);
                                    else if (tokenByte != -1)
                                        this.stream.Seek(-1, SeekOrigin.Current);
                                }
                                else if (tokenByte != -1)
                                    this.stream.Seek(-1, SeekOrigin.Current);
                                buffer[initialStreamPos++] = (Byte)offsetMemory;
                                break;
                            // Any other escaped byte is stored without its backslash, so "\q"
                            // becomes "q".
                            default:
                                buffer[initialStreamPos++] = (Byte)tokenByte;
                                break;
                        }
                        break;
                    default:
                        buffer[initialStreamPos++] = (Byte)tokenByte;
                        break;
                }
            }
            return controlStart;
        }

        /// <summary>
        /// Decodes a hex string whose opening '&lt;' the caller has already consumed, packing each
        /// pair of hex digits into one byte until '&gt;' or end of stream. For "4 1 6&gt;" the 4
        /// and 1 give 0x41, the 6 is held as a pending high nibble, and '&gt;' ends with a result
        /// of 1, so a trailing odd digit is dropped. If the buffer fills before '&gt;', the result
        /// is buffer.Length.
        /// </summary>
        internal int AddPage(Byte[] buffer)
        {
            int initialStreamPos = 0;
            int controlStart = buffer.Length;
            Boolean valueFlag = false;
            int offsetMemory = 0;
            int tokenByte = 0;
            while (initialStreamPos < buffer.Length)
            {
                tokenByte = this.stream.ReadByte();
                switch (tokenByte)
                {
                    case -1:
                    case 62:
                        controlStart = initialStreamPos;
                        initialStreamPos = buffer.Length;
                        break;
                    // Whitespace is ignored here, and the default case ignores all other non-hex
                    // bytes as well.
                    case 0:
                    case 9:
                    case 10:
                    case 12:
                    case 13:
                    case 32:
                        break;
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                    case 65:
                    case 66:
                    case 67:
                    case 68:
                    case 69:
                    case 70:
                    case 97:
                    case 98:
                    case 99:
                    case 100:
                    case 101:
                    case 102:
                        // valueFlag alternates with each digit: false means this digit is the high
                        // nibble, true means it completes a byte with the saved one.
                        if (valueFlag)
                        {
                            buffer[initialStreamPos] = (Byte)(offsetMemory * 16 + ProcessOutline(tokenByte));
                            initialStreamPos++;
                        }
                        else
                            offsetMemory = ProcessOutline(tokenByte);
                        valueFlag = !valueFlag;
                        break;
                    default:
                        break;
                }
            }
            return controlStart;
        }

        /// <summary>
        /// Reads the next token and returns its byte length in buffer, with its kind in tokenType.
        /// Whitespace and % comments are skipped in a loop, and the first other byte selects the
        /// reader. Structural tokens such as [ ] { } &lt;&lt; &gt;&gt; store nothing and return 0.
        /// A lone ')', or a '&gt;' not followed by another '&gt;', ends the loop and yields Unknown
        /// with length 0; for '&gt;' the byte after it has been consumed too.
        /// </summary>
        internal int DisableVector(Byte[] buffer, out StreamLoader tokenType)
        {
            int initialStreamPos = 0;
            int tokenByte = 0;
            Boolean vectorStart = true;
            while (vectorStart)
            {
                tokenByte = this.stream.ReadByte();
                switch (tokenByte)
                {
                    case -1:
                        tokenType = StreamLoader.EndOfFile;
                        return initialStreamPos;
                    case 0:
                    case 9:
                    case 10:
                    case 12:
                    case 13:
                    case 32:
                        // The byte just read is already whitespace; AllocateStub skips the rest of
                        // the run.
                        AllocateStub();
                        break;
                    case 37:
                        AllocateMenu();
                        break;
                    // The leading '/' is not stored, so the buffer receives only the decoded name.
                    case 47:
                        initialStreamPos = ReplaceFunction(buffer);
                        tokenType = StreamLoader.Name;
                        return initialStreamPos;
                    case 40:
                        initialStreamPos = ResolveControl(buffer);
                        tokenType = StreamLoader.String;
                        return initialStreamPos;
                    case 41:
                        vectorStart = false;
                        break;
                    case 43:
                    case 45:
                    case 46:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                        // The first byte is pushed back so that GenerateLine sees the sign, point
                        // or digit itself.
                        this.stream.Seek(-1, SeekOrigin.Current);
                        int offsetFlag = GenerateLine(buffer, out tokenType);
                        return offsetFlag;
                    // One '<' begins a hex string and two begin a dictionary. The peeked byte is
                    // pushed back before AddPage so the first hex digit isn't lost.
                    case 60:
                        tokenByte = this.stream.ReadByte();
                        if (tokenByte != 60)
                        {
                            this.stream.Seek(-1, SeekOrigin.Current);
                            initialStreamPos = AddPage(buffer);
                            tokenType = StreamLoader.HexString;
                            return initialStreamPos;
                        }
                        tokenType = StreamLoader.DictionaryStart;
                        return initialStreamPos;
                    case 62:
                        tokenByte = this.stream.ReadByte();
                        if (tokenByte == 62)
                        {
                            tokenType = StreamLoader.DictionaryEnd;
                            return initialStreamPos;
                        }
                        vectorStart = false;
                        break;
                    case 91:
                        tokenType = StreamLoader.ArrayStart;
                        return initialStreamPos;
                    case 93:
                        tokenType = StreamLoader.ArrayEnd;
                        return initialStreamPos;
                    case 123:
                        tokenType = StreamLoader.ProcedureStart;
                        return initialStreamPos;
                    case 125:
                        tokenType = StreamLoader.ProcedureEnd;
                        return initialStreamPos;
                    // Any other byte starts a bare word: it is pushed back, read with the name
                    // reader (so '#' escapes are decoded here too), then classified. For example,
                    // "endobj" gives EndObj and "foo" gives Keyword.
                    default:
                        this.stream.Seek(-1, SeekOrigin.Current);
                        initialStreamPos = ReplaceFunction(buffer);
                        tokenType = DetachSolution(buffer, initialStreamPos);
                        return initialStreamPos;
                }
            }
            tokenType = StreamLoader.Unknown;
            return 0;
        }
    }
}
