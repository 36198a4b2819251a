/*
 * Splits a PDF byte stream into tokens. BuildTextFile skips whitespace and comments, reads one
 * token, and reports its kind through a ToolbarResolver value. Names, literal strings, hex strings
 * and numbers go to reader methods that copy their decoded bytes into the caller's buffer, and
 * ResolvePartition classifies bare words against a fixed keyword list. All methods share one
 * position in the wrapped stream. Each reader stops on the first byte that is not part of its
 * token and steps back one byte with Seek(-1, SeekOrigin.Current), so the next call sees that byte
 * again.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class ToolboxEditor
    {
        /// <summary>
        /// The stream that every read comes from. Its position is the only state shared between
        /// calls, and pushing a byte back depends on its Seek with SeekOrigin.Current.
        /// </summary>
        GARSALIX.Components.PDF4NET.Core.PDFStream stream;
        /// <summary>
        /// Keeps the stream without reading from it, so the first token starts at the stream's
        /// current position.
        /// </summary>
        internal ToolboxEditor(GARSALIX.Components.PDF4NET.Core.PDFStream stream)
        {

            this.stream = stream;
        }

        /// <summary>
        /// True when ch is an ASCII hexadecimal digit: 48-57 are '0'-'9', 65-70 are 'A'-'F' and
        /// 97-102 are 'a'-'f'. Any other value, including -1 for end of stream, gives false.
        /// </summary>
        internal static bool CloneServer(int ch)
        {
            return ch >= 48 && ch <= 57 || ch >= 65 && ch <= 70 || ch >= 97 && ch <= 102;
        }
        /// <summary>
        /// Gives the value 0-15 of a hex digit in the same three ranges, e.g. 'c' (99) gives 99 -
        /// 97 + 10 = 12. Any other code yields 0, so a caller that has not checked the digit cannot
        /// tell it from '0'.
        /// </summary>
        internal static int AddAddin(int ch)
        {
            if (ch >= 48 && ch <= 57)
                return ch - 48;
            else if (ch >= 65 && ch <= 70)
                return ch - 65 + 10;
            else if (ch >= 97 && ch <= 102)
                return ch - 97 + 10;
            else
                return 0;
        }

        /// <summary>
        /// Classifies a bare word by exact, case-sensitive comparison of its first length bytes
        /// with R, true, trailer, false, null, obj, endobj, endstream, stream, startxref and xref,
        /// each mapped to one ToolbarResolver value. The switch on the first byte narrows the
        /// candidates and the length tests rule out longer words, so 'objx' or 'True' match
        /// nothing. An empty or unmatched word gives ToolbarResolver.firstColor. length must not
        /// exceed buffer.Length.
        /// </summary>
        internal static ToolbarResolver ResolvePartition(byte[] buffer, int length)
        {
            if (length > 0)
            {
                switch (buffer[0])
                {
                    case (byte)'R':
                        if (length == 1 && buffer[0] == (byte)'R')
                        {
                            return ToolbarResolver.currentHandler;
                        }
                        break;

                    case (byte)'t':
                        if (length == 4 && buffer[0] == (byte)'t' && buffer[1] == (byte)'r' && buffer[2] == (byte)'u' && buffer[3] == (byte)'e')
                        {
                            return ToolbarResolver.variableInstance;
                        }
                        else if (length == 7 && buffer[0] == (byte)'t' && buffer[1] == (byte)'r' && buffer[2] == (byte)'a' && buffer[3] == (byte)'i' && buffer[4] == (byte)'l' && buffer[5] == (byte)'e' && buffer[6] == (byte)'r')
                        {
                            return ToolbarResolver.filterMap;
                        }
                        break;

                    case (byte)'f':
                        if (length == 5 && buffer[0] == (byte)'f' && buffer[1] == (byte)'a' && buffer[2] == (byte)'l' && buffer[3] == (byte)'s' && buffer[4] == (byte)'e')
                        {
                            return ToolbarResolver.parentUri;
                        }
                        break;

                    case (byte)'n':
                        if (length == 4 && buffer[0] == (byte)'n' && buffer[1] == (byte)'u' && buffer[2] == (byte)'l' && buffer[3] == (byte)'l')
                        {
                            return ToolbarResolver.addressInitialized;
                        }
                        break;

                    case (byte)'o':
                        if (length == 3 && buffer[0] == (byte)'o' && buffer[1] == (byte)'b' && buffer[2] == (byte)'j')
                        {
                            return ToolbarResolver.valuesPosition;
                        }
                        break;

                    case (byte)'e':
                        if (length == 6 && buffer[0] == (byte)'e' && buffer[1] == (byte)'n' && buffer[2] == (byte)'d' && buffer[3] == (byte)'o' && buffer[4] == (byte)'b' && buffer[5] == (byte)'j')
                        {
                            return ToolbarResolver.lastCaption;
                        }
                        else if (length == 9 && buffer[0] == (byte)'e' && buffer[1] == (byte)'n' && buffer[2] == (byte)'d' && buffer[3] == (byte)'s' && buffer[4] == (byte)'t' && buffer[5] == (byte)'r' && buffer[6] == (byte)'e' && buffer[7] == (byte)'a' && buffer[8] == (byte)'m')
                        {
                            return ToolbarResolver.fontSet;
                        }
                        break;

                    case (byte)'s':
                        if (length == 6 && buffer[0] == (byte)'s' && buffer[1] == (byte)'t' && buffer[2] == (byte)'r' && buffer[3] == (byte)'e' && buffer[4] == (byte)'a' && buffer[5] == (byte)'m')
                        {
                            return ToolbarResolver.generatorHeader;
                        }
                        else if (length == 9 && buffer[0] == (byte)'s' && buffer[1] == (byte)'t' && buffer[2] == (byte)'a' && buffer[3] == (byte)'r' && buffer[4] == (byte)'t' && buffer[5] == (byte)'x' && buffer[6] == (byte)'r' && buffer[7] == (byte)'e' && buffer[8] == (byte)'f')
                        {
                            return ToolbarResolver.reason;
                        }
                        break;
                    case (byte)'x':
                        if (length == 4 && buffer[0] == (byte)'x' && buffer[1] == (byte)'r' && buffer[2] == (byte)'e' && buffer[3] == (byte)'f')
                        {
                            return ToolbarResolver.containerToken;
                        }

                        break;
                }
            }
            return ToolbarResolver.firstColor;
        }

        /// <summary>
        /// Reads bytes until DirectoryLoader.ResolvePartition returns false for one; the byte the
        /// caller already consumed is not tested again. The byte that ended the loop is pushed back
        /// so the next read starts on it. At end of stream (-1) nothing was read past the end, so
        /// no seek is done.
        /// </summary>
        internal void OpenIcon()
        {
            int i;
            bool loop = true;
            do
            {
                i = this.stream.ReadByte();
                loop = DirectoryLoader.ResolvePartition(i);
            }
            while (loop);
			if (i != - 1)
			{
				long o = this.stream.Seek(- 1, SeekOrigin.Current);
			}
        }

        /// <summary>
        /// Skips the rest of a comment line. It consumes bytes through the first LF (10) or CR
        /// (13), or until end of stream. After CR LF only the CR is consumed here, and the LF is
        /// left for the whitespace skipping in BuildTextFile.
        /// </summary>
        internal void ResolveDisk()
        {
            int ch;
            do
            {
                ch = this.stream.ReadByte();
                if (ch == 10)
                {
                    break;
                }
            }
            while (ch != 13 && ch != - 1);
        }

        /// <summary>
        /// Reads a number token into buffer and returns its byte count. tokenType stays
        /// ToolbarResolver.activeManager for input without a dot and becomes
        /// ToolbarResolver.parentSyncObject once a '.' has been copied. The first byte after the
        /// number is pushed back. For '-12.5 ' it returns 5 with parentSyncObject and leaves the
        /// stream on the space; for '42)' it returns 2 with activeManager and leaves the stream on
        /// ')'.
        /// </summary>
        internal int ClearEditor(byte[] buffer, out ToolbarResolver tokenType)
        {
            int length = 0;
            tokenType = ToolbarResolver.activeManager;
            bool stop = false;
            bool numeric = false;
            int ch = this.stream.ReadByte();
            if (ch != -1)
            {
                switch (ch)
                {
                    // A leading dot skips the sign-and-digit loop and goes straight to the digits
                    // after it, so '.5' gives the two bytes '.5'.
                    case '.':

                        buffer[length++] = (byte)ch;
                        tokenType = ToolbarResolver.parentSyncObject;
                        stop = true;
                        break;
                    case '+':
                    case '-':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':

                        buffer[length++] = (byte)ch;
                        numeric = true;
                        break;
                    // Any other first byte is pushed back, and the method returns 0 with
                    // activeManager. BuildTextFile only calls this method after pushing back a
                    // sign, dot or digit, so that caller never takes this branch.
                    default:
                        // No number, no dot or sign at the beginning of the parse sequence.
						{
							long o = this.stream.Seek(- 1, SeekOrigin.Current);
						}
                        break;
                }
            }
            // Signs are accepted after the first byte too, so '1-2' is copied whole as three
            // bytes. The loop also ends when the buffer is full, which leaves any further digits
            // in the stream.
            if (numeric)
            {
                bool loop = false;
                /* Copy the subsequent digits and signs, stop on a dot or any other character. */
                while (length < buffer.Length)
                {
                    ch = this.stream.ReadByte();
                    if (ch != -1)
                    {
                        switch (ch)
                        {
                            // The dot is kept in the buffer and sets stop, so the fractional
                            // digits are read by the digit-only loop after this one breaks.
                            case '.':

                                buffer[length++] = (byte)ch;
                                tokenType = ToolbarResolver.parentSyncObject;
                                stop = true;
                                loop = true;
                                break;
                            case '+':
                            case '-':

                                buffer[length++] = (byte)ch;
                                break;
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                /* copy */
                                buffer[length++] = (byte)ch;
                                break;

                            default:
                                /* no more char to parse, pushback [a-zA-Z>] */
                                this.stream.Seek(-1, SeekOrigin.Current);
                                loop = true;
                                break;
                        }
                    }
                    else
                    {
                        // End of stream ends the number with what has been copied. No seek is
                        // done, since nothing past the end was read.
                        loop = true;
                    }
                    if (loop)
                    {
                        break;
                    }
                }
            }
            // Runs after a dot seen either as the first byte or in the loop above. Only digits are
            // taken here, so a second '.' or a sign ends the number and is left in the stream.
            if (stop)
            {
                /* read all the remaining numeric part */
                bool loop = false;
                while (length < buffer.Length)
                {
                    ch = this.stream.ReadByte();
                    if (ch != -1)
                    {
                        if (ch >= '0' && ch <= '9')
                        {
                            /* copy */
                            buffer[length++] = (byte)ch;
                        }
                        else
                        {
                            /* no more char to parse, pushback [a-zA-Z>] */

							{
								long o = this.stream.Seek(- 1, SeekOrigin.Current);
							}
                            loop = true;
                        }
                    }
                    else
                    {
                        loop = true;
                    }
                    if (loop)
                    {
                        break;
                    }
                }
            }
            // length is 0 when the first byte was pushed back or the stream was already at its
            // end.
            return length;
        }

        /// <summary>
        /// Reads a name or bare word into buffer and returns its byte count. Each '#' followed by
        /// two hex digits becomes one byte: '#20' gives (2 &lt;&lt; 4) + 0 = 32, and '#4A' gives (4
        /// &lt;&lt; 4) + 10 = 74. Whitespace and delimiter bytes end the token and are pushed back,
        /// and end of stream ends it too. Reading also stops once length reaches buffer.Length,
        /// leaving the rest of the word in the stream.
        /// </summary>
        internal int UncheckForm(byte[] buffer)
        {
            int length = 0;
            bool stop = false;

            while (length < buffer.Length)
            {
                int ch = this.stream.ReadByte();
                switch(ch)
                {
                    case '#':
                        {
                            bool ok = true;

                            int ch1 = -1;
                            // ch still holds '#' at this point. Resetting it to -1 keeps the
                            // combine step below from using that value when the second digit is
                            // invalid.
                            ch = -1;
                            int ch2 = this.stream.ReadByte();
                            switch (ch2)
                            {
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    ch1 = ch2 - '0';
                                    break;

                                case 'A':
                                case 'B':
                                case 'C':
                                case 'D':
                                case 'E':
                                case 'F':
                                    ch1 = ch2 - 'A' + 10;
                                    break;

                                case 'a':
                                case 'b':
                                case 'c':
                                case 'd':
                                case 'e':
                                case 'f':
                                    ch1 = ch2 - 'a' + 10;
                                    break;

                                // End of stream right after '#' copies the bytes read and stops
                                // the whole token.
                                case -1:
                                    buffer[length++] = (byte) '#';
                                    buffer[length++] = (byte) ch2;
                                    stop = true;
                                    break;

                                // A non-hex byte after '#' is copied literally together with the
                                // '#'. Reading then goes on with the next byte, and no second
                                // digit is looked for.
                                default:
                                    buffer[length++] = (byte) '#';
                                    buffer[length++] = (byte) ch2;
                                    ok = false;
                                    break;
                            }
                            if (stop)
                            {
                                break;
                            }
                            if (ok)
                            {
                                // ch1 now holds the high nibble; this byte must supply the low
                                // one.
                                int ch3 = this.stream.ReadByte();
                                switch (ch3)
                                {
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':

                                        ch = ch3 - '0';
                                        break;

                                    case 'A':
                                    case 'B':
                                    case 'C':
                                    case 'D':
                                    case 'E':
                                    case 'F':

                                        ch = ch3 - 'A' + 10;
                                        break;

                                    case 'a':
                                    case 'b':
                                    case 'c':
                                    case 'd':
                                    case 'e':
                                    case 'f':

                                        ch = ch3 - 'a' + 10;
                                        break;

                                    case -1:
                                        buffer[length++] = (byte) '#';
                                        buffer[length++] = (byte) ch2;
                                        stop = true;
                                        break;

                                    // An invalid second digit copies all three bytes as they are.
                                    // ch stays -1, so no decoded byte is added.
                                    default:
                                        buffer[length++] = (byte) '#';
                                        buffer[length++] = (byte) ch2;
                                        buffer[length++] = (byte) ch3;
                                        break;
                                }
                                if (stop)
                                {
                                    break;
                                }

                                // Only reached with both nibbles set, e.g. '#2F' gives 2 * 16 + 15
                                // = 47.
                                if (ch1 != -1 && ch != -1)
                                {
                                    buffer[length++] = (byte) ((ch1 << 4) + ch);
                                }
                            }
                      }
                      break;

                    // NUL, tab, LF, FF, CR, space and the delimiter characters end the token. The
                    // byte is pushed back so that BuildTextFile reads it as the start of the next
                    // token.
                    case 0x0:
                    case 0x9:
                    case 0xA:
                    case 0xC:
                    case 0xD:
                    case 0x20:
                    case '/':
                    case '%':
                    case '(':
                    case ')':
                    case '<':
                    case '>':
                    case '[':
                    case ']':
                    case '{':
                    case '}':

						{
							long o = this.stream.Seek(- 1, SeekOrigin.Current);
						}
                        stop = true;
                        break;
                    case -1:
                        stop = true;
                        break;

                    // Any other byte is copied unchanged.
                    default:
                        buffer[length++] = (byte) ch;
                        break;
                }

                if (stop)
                {
                    break;
                }
            }
            return length;
        }

        /// <summary>
        /// Reads the body of a literal string whose opening '(' the caller has already consumed,
        /// and returns the number of bytes written to buffer. Balanced inner parentheses are
        /// copied. The ')' that closes the string is consumed but not copied.
        /// </summary>
        internal int AddProcess(byte[] buffer)
        {
            int length = 0;
            int end = buffer.Length;
            // nesting starts at 1 for the '(' already read. Each '(' raises it, each ')' lowers
            // it, and the string ends at 0. With 'a(b)c)' the inner ')' brings it back to 1, so
            // 'a(b)c' is returned with length 5.
            int nesting = 1;
            int acc = 0;
            int ch = 0;

            while (length < buffer.Length)
            {
                ch = this.stream.ReadByte();
                switch (ch)
                {
                    // End of stream returns what was read so far. Setting length to buffer.Length
                    // is how this switch leaves the while loop.
                    case -1:
                        end = length;
                        length = buffer.Length;
                        break;

                    case '(':
                        nesting++;
                        buffer[length++] = (byte)ch;
                        break;

                    case ')':
                        nesting--;
                        if (nesting == 0)
                        {
                            end = length;
                            length = buffer.Length;
                            break;
                        }
                        buffer[length++] = (byte)ch;
                        break;

                    // Escapes: n, r, t, b and f become control bytes, and '(', ')' and a second
                    // backslash become the character itself.
                    case '\\':
                        ch = this.stream.ReadByte();
                        switch (ch)
                        {
                            case -1:
                                end = length;
                                length = buffer.Length;
                                break;
                            case 'n':
                                buffer[length++] = 10;
                                break;
                            case 'r':
                                buffer[length++] = 13;
                                break;
                            case 't':
                                buffer[length++] = 9;
                                break;
                            case 'b':
                                buffer[length++] = 8;
                                break;
                            case 'f':
                                buffer[length++] = 12;
                                break;
                            // A backslash followed by CR, or by CR LF, is a line continuation, and
                            // both line-end bytes are dropped. A byte other than LF after the CR
                            // is pushed back.
                            case '\r':
                                ch = this.stream.ReadByte();
                                if (ch != '\n' && ch != -1)
                                {
                                    this.stream.Seek(-1, SeekOrigin.Current);
                                }
                                break;
                            case '\n':
                                /* eats \n */
                                break;
                            case '(':
                                buffer[length++] = (byte) '(';
                                break;
                            case ')':
                                buffer[length++] = (byte) ')';
                                break;
                            case '\\':
                                buffer[length++] = (byte) '\\';
                                break;
                            // Up to three digits form one byte. The total is shifted left by 3
                            // before each next digit is added, so '\101' gives (1 << 6) + (0 << 3)
                            // + 1 = 65. A shorter run ends at the first non-digit, which is pushed
                            // back. The cast to byte keeps only the low eight bits.
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                acc = ch - '0';
                                ch = this.stream.ReadByte();
                                if (ch >= '0' && ch <= '9')
                                {
                                    acc = (acc << 3) + (ch - '0');
                                    ch = this.stream.ReadByte();
                                    if (ch >= '0' && ch <= '9')
                                    {
                                        acc = (acc << 3) + (ch - '0');
                                    }
                                    else if (ch != -1)
                                    {
                                        this.stream.Seek(-1, SeekOrigin.Current);
                                    }
                                }
                                else if (ch != -1)
                                {
                                    this.stream.Seek(-1, SeekOrigin.Current);
                                }
                                buffer[length++] = (byte) acc;
                                break;

                            // An escape not listed above drops the backslash and keeps the next
                            // byte, e.g. '\q' gives 'q'.
                            default:
                                buffer[length++] = (byte)ch;
                                break;
                        }
                        break;

                    default:
                        buffer[length++] = (byte)ch;
                        break;
                }
            }

            // A body longer than the buffer is cut at the buffer's end; the rest, up to the ')'
            // that closes it, is skipped so that it is not read as tokens.
            while (end == buffer.Length && nesting > 0)
            {
                ch = this.stream.ReadByte();
                if (ch == -1)
                {
                    break;
                }
                if (ch == '\\')
                {
                    this.stream.ReadByte();
                }
                else if (ch == '(')
                {
                    nesting++;
                }
                else if (ch == ')')
                {
                    nesting--;
                }
            }

            // end is the number of body bytes in buffer: where the string ended, or buffer.Length
            // when it was cut.
            return end;
        }

        /// <summary>
        /// Decodes a hex string whose opening '&lt;' the caller has already consumed, reading up to
        /// and including the closing '&gt;'. Digits are taken in pairs, high nibble first, through
        /// AddAddin, and whitespace or any other byte is skipped without breaking a pair. After the
        /// '&lt;', '48 65&gt;' gives the bytes 0x48 and 0x65 and returns 2. A final digit without a
        /// partner is not written.
        /// </summary>
        internal int ConnectQueue(byte[] buffer)
        {
            int length = 0;
            int end = buffer.Length;
            // shift is true while a high nibble waits in initialShift for its partner.
            bool shift = false;
            int initialShift = 0;

            while (length < buffer.Length)
            {
                int ch = this.stream.ReadByte();
                switch (ch)
                {
                    // The '>' is consumed here, and end records how many bytes were written.
                    case -1:
                    case '>':
                        end = length;
                        length = buffer.Length;
                        break;

                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case 'A':
                    case 'B':
                    case 'C':
                    case 'D':
                    case 'E':
                    case 'F':
                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':

                        if (shift)
                        {
                            buffer[length] = (byte) ((initialShift * 16) + AddAddin(ch));
                            length++;
                        }
                        else
                        {
                            initialShift = AddAddin(ch);
                        }
                        shift = !shift;
                        break;

                    case ' ':
                    case '\n':
                    case '\r':
                    case '\t':
                    case '\f':
                        break;

                    default:
                        break;
                }
            }

            // A body longer than the buffer is cut at the buffer's end; the rest, up to the '>',
            // is skipped so that it is not read as tokens.
            while (end == buffer.Length)
            {
                int ch = this.stream.ReadByte();
                if (ch == -1 || ch == '>')
                {
                    break;
                }
            }

            // end equals buffer.Length when the body filled the buffer; otherwise it is the count
            // written before '>' or end of stream.
            return end;
        }

        /// <summary>
        /// Reads the next token. tokenType tells its kind. The return value is the number of bytes
        /// written to buffer for names, strings, numbers and bare words. It is 0 for structural
        /// tokens and at end of stream, and -1 for a ')' or for a '&gt;' not followed by another
        /// '&gt;'. Whitespace and comments are skipped in a loop before any token is read.
        /// </summary>
        internal int BuildTextFile(byte[] buffer, out ToolbarResolver tokenType)
        {
            // nextChar stays 0 through the skipping passes, so tokens that write nothing to buffer
            // return 0.
            int nextChar = 0;
            int chKey = 0;

            bool loop = true;

            while (loop)
            {
                chKey = this.stream.ReadByte();
                switch (chKey)
                {
                    // End of stream gives ToolbarResolver.wrapperHeader with 0 bytes.
                    case -1:
                        tokenType = ToolbarResolver.wrapperHeader;
                        return nextChar;
                    // After the first whitespace byte, OpenIcon skips the rest of the run, and
                    // then the loop reads again.
                    case 0x0: // eats 00
                    case 0x9: // eats 09
                    case 0xC: // eats 0C
                    case 0x20: // ' '
                    case 0xD: // eats 0D
                    case 0xA: // eats 0A
                        OpenIcon();
                        break;

                    // A comment runs to the end of its line and is skipped like whitespace.
                    case '%':
                        ResolveDisk();
                        break;

                    // The slash is not copied. The bytes after it are decoded by UncheckForm and
                    // reported as ToolbarResolver.lastSession.
                    case '/':
                        nextChar = UncheckForm(buffer);
                        tokenType = ToolbarResolver.lastSession;
                        return nextChar;

                    // Both literal and hex strings report ToolbarResolver.namesLength.
                    case '(':
                        nextChar = AddProcess(buffer);
                        tokenType = ToolbarResolver.namesLength;
                        return nextChar;

                    // A ')' outside a string ends the loop and leads to the -1 return at the end.
                    case ')':
                        tokenType = ToolbarResolver.keywordsAvailable;
                        loop = false;
                        break;

                    // Two '<' in a row give ToolbarResolver.colorPosition and write nothing. A
                    // single '<' starts a hex string, so the byte after it is pushed back for
                    // ConnectQueue.
                    case '<':
                        chKey = this.stream.ReadByte();
                        if (chKey == '<')
                        {
                            tokenType = ToolbarResolver.colorPosition;
                        }
                        else
                        {
                            this.stream.Seek(-1, SeekOrigin.Current);
                            nextChar = ConnectQueue(buffer);
                            tokenType = ToolbarResolver.namesLength;
                        }
                        return nextChar;

                    // '>>' gives ToolbarResolver.rootFilter. A lone '>' ends the loop like ')'.
                    case '>':
                        chKey = this.stream.ReadByte();
                        if (chKey == '>')
                        {
                            tokenType = ToolbarResolver.rootFilter;
                            return nextChar;
                        }
                        tokenType = ToolbarResolver.keywordsAvailable;
                        loop = false;
                        break;

                    // Each of the four bracket bytes is a token of its own and writes nothing to
                    // buffer.
                    case '[':
                        tokenType = ToolbarResolver.nameSet;
                        return nextChar;

                    case ']':
                        tokenType = ToolbarResolver.userDataDisposed;
                        return nextChar;

                    case '{':
                        tokenType = ToolbarResolver.versionToken;
                        return nextChar;

                    case '}':
                        tokenType = ToolbarResolver.firstUri;
                        return nextChar;
                    // The byte is pushed back so that ClearEditor reads the sign, dot or digit
                    // first and sets tokenType itself.
                    case '+':
                    case '-':
                    case '.':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':

						{
							long o = this.stream.Seek(- 1, SeekOrigin.Current);
						}
                        nextChar = ClearEditor(buffer, out tokenType);
                        return nextChar;

                    // Any other byte starts a bare word. It is pushed back, read up to the next
                    // delimiter by UncheckForm, and classified by ResolvePartition. Words outside
                    // the keyword list come back as ToolbarResolver.firstColor.
                    default:
						{
							long o = this.stream.Seek(- 1, SeekOrigin.Current);
						}
                        nextChar = UncheckForm(buffer);
                        tokenType = ResolvePartition(buffer, nextChar);
                        return nextChar;
                }
            }

            // Reached only through ')' or a lone '>'.
            tokenType = ToolbarResolver.keywordsAvailable;
            return -1;
        }
    }
}
