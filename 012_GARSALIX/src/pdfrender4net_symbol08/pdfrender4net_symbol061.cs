/*
 * Tokenizes and slices raw PDF object syntax held in byte arrays. Two byte-set tests, whitespace
 * and delimiter, underlie every scan. A peek classifier reports the type of the next token without
 * consuming it, and looks ahead up to two more tokens to tell a plain number from an "n g R"
 * reference or an "n g obj" header. Each extractor takes a start offset, skips whitespace, copies
 * out one complete token and returns through an out parameter the position where scanning stopped,
 * so callers chain calls by feeding that position back in. A dictionary parser, an object-prefix
 * stripper and a stream-body extractor are built on this chain, and every fatal inconsistency goes
 * through one reporter that throws with the data Base64-encoded.
 */
namespace pdfrender4net_symbol08
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;
    using PropertyList = global::pdfrender4net_symbol001.pdfrender4net_symbol04;
    using TokenType = global::pdfrender4net_symbol06.pdfrender4net_symbol05;

    /// <summary>
    /// PDF syntax utilities.
    /// </summary>
    internal class pdfrender4net_symbol061
    {
        /// <summary>
        /// Protected constructor which ensures that no instances of utilities object are made.
        /// </summary>
        protected pdfrender4net_symbol061()
        { }

        #region Is?
        /// <summary>
        /// Determines if given character is postscript white space or delimiter character.
        /// </summary>
        /// <param name="value">Character to check.</param>
        /// <returns>True if specified character is postscript whitespace or delimiter.</returns>
        public static bool pdfrender4net_symbol00(byte value)
        {
            // Union of the two sets tested below: the six space bytes plus the nine delimiters.
            // The typed extractor uses it to end a bare token. '%' is in neither set, so a comment
            // marker does not end a token scanned with this test.
            return (value == ' ' ||
                    value == '\n' ||
                    value == '\r' ||
                    value == '\t' ||
                    value == '\0' ||
                    value == '\f' ||
                    value == '/' ||
                    value == '(' ||
                    value == ')' ||
                    value == '<' ||
                    value == '>' ||
                    value == '[' ||
                    value == ']' ||
                    value == '{' ||
                    value == '}');
        }

        /// <summary>
        /// Determines if given character is postscript space character.
        /// </summary>
        /// <param name="value">Character to check.</param>
        /// <returns>True if specified character is postscript space character.</returns>
        public static bool pdfrender4net_symbol01(byte value)
        {
            // Six bytes count as space here, including NUL and form feed. Every extractor in this
            // class skips leading bytes of this set before it reads a token, and the classifiers
            // return None when only such bytes remain.
            return (value == ' ' ||
                    value == '\n' ||
                    value == '\r' ||
                    value == '\t' ||
                    value == '\0' ||
                    value == '\f');
        }

        /// <summary>
        /// Determines if given character is postscript delimiter character.
        /// </summary>
        /// <param name="value">Character to check.</param>
        /// <returns>True if specified character is postscript delimiter character.</returns>
        public static bool pdfrender4net_symbol02(byte value)
        {
            // '/' counts as a delimiter, so a name's own leading slash ends the token before it.
            // For the same reason several extractors step over one leading '/' by hand before they
            // scan a name, or the scan would stop at once with zero bytes.
            return (value == '(' ||
                    value == ')' ||
                    value == '<' ||
                    value == '>' ||
                    value == '[' ||
                    value == ']' ||
                    value == '{' ||
                    value == '}' ||
                    value == '/');
        }

        /// <summary>
        /// Determines if given data is indirect reference.
        /// </summary>
        /// <param name="data">Data to check.</param>
        /// <returns>True if data represents indirect reference.</returns>
        public static bool pdfrender4net_symbol00(byte[] data)
        {
            // Classifies from offset 0 at depth 0. The result is IndirectReference only when the
            // data begins with two numbers followed by 'R' or 'r', as in "12 0 R", because the
            // peek classifier accepts that letter only at lookahead depth 2.
            return (pdfrender4net_symbol061.cbp(data) == TokenType.IndirectReference);
        }
        #endregion

        #region Extract properties from data
        /// <summary>
        /// Extracts the two leading integers (object number and generation number) from data.
        /// </summary>
        /// <param name="data">Data from which to extract the numbers.</param>
        /// <param name="objectNumber">Object number.</param>
        /// <param name="generation">Generation number.</param>
        public static void pdfrender4net_symbol00(byte[] data, out int objectNumber, out int generation)
        {
            // -1 in both outputs marks null input. A caller can test for it, because parsed object
            // numbers are not negative in well-formed data.
            objectNumber = -1;
            generation = -1;

            if (data != null)
            {
                int position = 0;

                // The first call parses from offset 0 and returns the stop position after the
                // number. The second call continues from there. For "12 0 R" the first call gives
                // 12 and stops at 2, and the second skips the space and gives 0. Text that is not
                // a number makes the parser call the reporter, which throws.
                objectNumber = pdfrender4net_symbol00(data, out position);
                generation = pdfrender4net_symbol00(data, position, out position);
            }
        }

        /// <summary>
        /// Extracts tokens from array.
        /// </summary>
        /// <param name="data">Array object.</param>
        /// <returns>List of tokens.</returns>
        public static ArrayList cbm(byte[] data)
        {
            // The list stays empty unless the data classifies as an array, so a scalar or a
            // dictionary yields no tokens rather than an error.
            ArrayList tokens = new ArrayList();
            if (pdfrender4net_symbol061.cbp(data) == TokenType.Array)
            {
                // Offset 1 starts scanning just past the '[' that sits at offset 0.
                int position = 1;
                // Loops while the peek classifier still finds a token after the current position.
                // Once only whitespace remains it returns None and the loop ends.
                while (pdfrender4net_symbol00(data, position, 0) != TokenType.None &&
                       pdfrender4net_symbol00(data, position, 0) != 0)
                {
                    // Composite tokens come back whole, so a nested array or dictionary becomes
                    // one element. The closing ']' is a delimiter, so the scalar scan returns zero
                    // bytes for it. The else branch then steps one byte to avoid stalling. For "[1
                    // 2]" the loop yields "1" (stop 2) and "2" (stop 4), skips ']' to 5, and ends.
                    byte[] token = pdfrender4net_symbol05(data, position, out position);
                    if (token != null && token.Length > 0)
                    {
                        tokens.Add(token);
                    }
                    else
                    {
                        position++;
                    }
                }
            }

            return tokens;
        }

        /// <summary>
        /// Extracts double values from data.
        /// </summary>
        /// <param name="data">Data from which to extract double values.</param>
        /// <returns>Double values.</returns>
        public static double[] cbn(byte[] data)
        {
            ArrayList tokens = cbm(data);

            // IndexOf on an ArrayList compares byte arrays by reference, and each token is a
            // separate array. The index found therefore matches the token's order in the list.
            double[] values = new double[tokens.Count];

            foreach (byte[] token in tokens)
            {
                // Each token is parsed with the invariant culture, so '.' is the decimal separator
                // whatever the machine locale is.
                values[tokens.IndexOf(token)] = cbr(token);
            }

            return values;
        }

        /// <summary>
        /// Extracts integer values from data.
        /// </summary>
        /// <param name="data">Data from which to extract integer values.</param>
        /// <returns>Integer values.</returns>
        public static int[] cbo(byte[] data)
        {
            ArrayList tokens = cbm(data);

            // Same walk as the double version. Each value is truncated toward zero by the integer
            // parser, so a token "2.7" gives 2 and "-3.9" gives -3.
            int[] values = new int[tokens.Count];

            foreach (byte[] token in tokens)
            {
                values[tokens.IndexOf(token)] = cbq(token);
            }

            return values;
        }

        /// <summary>
        /// Extracts lower left coordinate and upper right coordinate from array object.
        /// </summary>
        /// <param name="data">Array object.</param>
        /// <param name="lowerX">Lower x coordinate.</param>
        /// <param name="lowerY">Lower y coordinate.</param>
        /// <param name="upperX">Upper x coordinate.</param>
        /// <param name="upperY">Upper y coordinate.</param>
        public static void pdfrender4net_symbol00(byte[] data, out double lowerX, out double lowerY, out double upperX, out double upperY)
        {
            // Entries the array lacks stay at 0, and entries after the fourth are ignored. A
            // non-array input therefore yields an all-zero rectangle.
            lowerX = lowerY = upperX = upperY = 0;
            double[] values = cbn(data);
            if (values != null)
            {
                if (values.Length > 0)
                {
                    lowerX = values[0];
                }
                if (values.Length > 1)
                {
                    lowerY = values[1];
                }
                if (values.Length > 2)
                {
                    upperX = values[2];
                }
                if (values.Length > 3)
                {
                    upperY = values[3];
                }
            }

            // Corners are normalized so that lower is never greater than upper on either axis. For
            // [10 20 0 5] the raw values give lowerX 10, upperX 0, lowerY 20, upperY 5. After both
            // swaps the results are lowerX 0, upperX 10, lowerY 5, upperY 20.
            if (lowerX > upperX)
            {
                double swapX = lowerX;
                lowerX = upperX;
                upperX = swapX;
            }

            if (lowerY > upperY)
            {
                double swapY = lowerY;
                lowerY = upperY;
                upperY = swapY;
            }
        }
        #endregion

        #region Data to tokenized data, string or numerical value conversion
        /// <summary>
        /// Extracts next token form the given data.
        /// </summary>
        /// <param name="data">Data object to extract next token.</param>
        /// <returns>Type of next token.</returns>
        public static TokenType cbp(byte[] data)
        {
            // Depth 0 allows the full two-token lookahead, so "5 0 R" classifies as
            // IndirectReference and "5 0 obj" as ObjectStart.
            return pdfrender4net_symbol00(data, 0, 0);
        }

        /// <summary>
        /// Extracts next token form the given data.
        /// </summary>
        /// <param name="data">Data object to extract next token.</param>
        /// <param name="start">Position in data object.</param>
        /// <param name="depth">Recursion depth.</param>
        /// <returns>Type of next token.</returns>
        public static TokenType pdfrender4net_symbol00(byte[] data, int start, int depth)
        {
            // Peek only: the position is local and nothing is returned to the caller. Callers move
            // forward with a separate extractor. The depth argument is non-zero only in this
            // method's own recursive lookahead.
            if (data == null)
            {
                return TokenType.None;
            }

            int position = start;

            while (position < data.Length && pdfrender4net_symbol01(data[position]))
            {
                ++position;
            }

            // None is the end-of-data signal that the token loops in this class stop on.
            if (position >= data.Length)
            {
                return TokenType.None;
            }

            TokenType type = TokenType.None;
            switch (data[position])
            {
                case (byte) '%':
                    {
                        type = TokenType.Comment;
                        break;
                    }
                case (byte) '/':
                    {
                        type = TokenType.Name;
                        break;
                    }
                case (byte) '[':
                    {
                        type = TokenType.Array;
                        break;
                    }
                // '#' is taken as a string start because ccb prefixes every string it returns with
                // '#'. Bytes produced by ccb therefore classify as String again when they are
                // inspected later.
                case (byte) '#':
                case (byte) '(':
                    {
                        type = TokenType.String;
                        break;
                    }
                case (byte) ')':
                    {
                        type = TokenType.Invalid;
                        break;
                    }
                // "<<" opens a dictionary and a single '<' opens a hex string. A lone '<' as the
                // last byte has nothing after it and is Invalid.
                case (byte) '<':
                    {
                        if (position + 1 < data.Length)
                        {
                            if (data[position + 1] == (byte) '<')
                            {
                                type = TokenType.Dictionary;
                            }
                            else
                            {
                                type = TokenType.String;
                            }
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }
                        break;
                    }
                case (byte) '>':
                    {
                        type = TokenType.Invalid;
                        break;
                    }
                // The bounds test comes first so that the three following bytes are read only when
                // they exist. Only these four letters are compared.
                case (byte) 'n':
                    {
                        if (position + 3 < data.Length && data[position] == (byte) 'n' &&
                            data[position + 1] == (byte) 'u' &&
                            data[position + 2] == (byte) 'l' &&
                            data[position + 3] == (byte) 'l')
                        {
                            type = TokenType.Null;
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                case (byte) 'o':
                    {
                        if (position + 2 < data.Length && data[position] == (byte) 'o' &&
                            data[position + 1] == (byte) 'b' &&
                            data[position + 2] == (byte) 'j')
                        {
                            type = TokenType.ObjectStart;
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                // 'R' is accepted only at depth 2, that is, when it is reached as the third token
                // after two numbers through the number lookahead. An 'R' met at the start of a
                // scan is Invalid.
                case (byte) 'R':
                case (byte) 'r':
                    {
                        if (depth == 2)
                        {
                            type = TokenType.IndirectReference;
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                // Uppercase first letters reach this case, but every comparison below uses
                // lowercase bytes, so they end as Invalid.
                case (byte) 'F':
                case (byte) 'T':
                case (byte) 'f':
                case (byte) 't':
                    {
                        bool isTrue = (position + 3 < data.Length && data[position] == (byte) 't' &&
                                       data[position + 1] == (byte) 'r' &&
                                       data[position + 2] == (byte) 'u' && data[position + 3] == (byte) 'e');
                        bool isFalse = (position + 4 < data.Length && data[position] == (byte) 'f' &&
                                        data[position + 1] == (byte) 'a' &&
                                        data[position + 2] == (byte) 'l' && data[position + 3] == (byte) 's' &&
                                        data[position + 4] == (byte) 'e');
                        // "trailer" is checked separately from "true". The two differ at the third
                        // byte, so a given position can match at most one of them.
                        bool isTrailer =
                            (position + 6 < data.Length && data[position] == (byte) 't' &&
                             data[position + 1] == (byte) 'r' &&
                             data[position + 2] == (byte) 'a' && data[position + 3] == (byte) 'i' && data[position + 4] == (byte) 'l' && data[position + 5] == (byte) 'e' &&
                             data[position + 6] == (byte) 'r');
                        if (isTrue || isFalse)
                        {
                            type = TokenType.Boolean;
                        }
                        else if (isTrailer)
                        {
                            type = TokenType.Trailer;
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                case (byte) 'e':
                    {
                        if (position + 5 < data.Length && data[position] == (byte) 'e' &&
                            data[position + 1] == (byte) 'n' &&
                            data[position + 2] == (byte) 'd' &&
                            data[position + 3] == (byte) 'o' &&
                            data[position + 4] == (byte) 'b' && data[position + 5] == (byte) 'j')
                        {
                            type = TokenType.ObjectEnd;
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                case (byte) '{':
                    {
                        type = TokenType.PostscriptFunction;
                        break;
                    }
                // A number needs lookahead to decide whether it starts a reference "n g R", an
                // object header "n g obj" or is just a number.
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
                    {
                        // Advances past the number's own bytes and stops at the first space or
                        // delimiter.
                        while (position < data.Length && (!pdfrender4net_symbol01(data[position]) && !pdfrender4net_symbol02(data[position])))
                        {
                            ++position;
                        }

                        // When the number ends at the end of the data or right against a
                        // delimiter, as in "5]" or "5/X", no second number can follow it, so it is
                        // a plain Number.
                        if (position == data.Length || pdfrender4net_symbol02(data[position]))
                        {
                            type = TokenType.Number;
                        }
                        else
                        {
                            // Space follows, so the method recurses one level deeper from that
                            // point, and the recursion skips the space itself. For "12 0 R": depth
                            // 0 sees 12, depth 1 sees 0, and depth 2 sees 'R', which returns
                            // IndirectReference back up both levels. The depth cap of 2 limits the
                            // lookahead to three tokens.
                            if (depth < 2)
                            {
                                type = pdfrender4net_symbol00(data, position, depth + 1);
                                switch (type)
                                {
                                    case TokenType.Number:
                                    case TokenType.IndirectReference:
                                    case TokenType.ObjectStart:
                                        {
                                            break;
                                        }
                                    // Anything else found after the number means the number stands
                                    // alone. "12 R" gives Invalid at depth 1, which becomes Number
                                    // here, and "5 /Name" gives Name, which also becomes Number.
                                    default:
                                        {
                                            type = TokenType.Number;
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                type = TokenType.Number;
                            }
                        }

                        break;
                    }
                // Operator letters and every other unlisted byte fall through to Invalid. Callers
                // such as the dictionary parser skip Invalid tokens.
                case (byte) 'p':
                case (byte) 'q':
                case (byte) 's':
                default:
                    {
                        type = TokenType.Invalid;
                        break;
                    }
            }

            return type;
        }

        /// <summary>
        /// Extracts next literal, number or name string from the given data.
        /// </summary>
        /// <param name="data">Data object to extract next string.</param>
        /// <param name="start">Position in data object.</param>
        /// <returns>Type of string.</returns>
        public static TokenType pdfrender4net_symbol00(byte[] data, int start)
        {
            // A simpler classifier with no lookahead. Numbers are classified by their first byte
            // alone, '#' is not treated as a string, and 'R', "null", "obj" and any other word
            // become Literal unless they spell true or false.
            if (data == null)
            {
                return TokenType.None;
            }

            int position = start;

            while (position < data.Length && pdfrender4net_symbol01(data[position]))
            {
                ++position;
            }

            if (position >= data.Length)
            {
                return TokenType.None;
            }

            TokenType type = TokenType.None;
            switch (data[position])
            {
                case (byte) '%':
                    {
                        type = TokenType.Comment;
                        break;
                    }
                case (byte) '/':
                    {
                        type = TokenType.Name;
                        break;
                    }
                case (byte) '[':
                    {
                        type = TokenType.Array;
                        break;
                    }
                case (byte) '(':
                    {
                        type = TokenType.String;
                        break;
                    }
                case (byte) ')':
                    {
                        type = TokenType.Invalid;
                        break;
                    }
                case (byte) '<':
                    {
                        if (position + 1 < data.Length)
                        {
                            if (data[position + 1] == (byte) '<')
                            {
                                type = TokenType.Dictionary;
                            }
                            else
                            {
                                type = TokenType.String;
                            }
                        }
                        else
                        {
                            type = TokenType.Invalid;
                        }

                        break;
                    }
                case (byte) '>':
                    {
                        type = TokenType.Invalid;
                        break;
                    }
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
                    {
                        type = TokenType.Number;
                        break;
                    }
                default:
                    {
                        type = TokenType.Literal;
                        // Each bounds test sits just before the byte it guards, so "true" or
                        // "false" at the very end of the data is still recognised without reading
                        // past it.
                        if (data[position] == (byte) 't' && position + 1 < data.Length &&
                            data[position + 1] == (byte) 'r' && position + 2 < data.Length &&
                            data[position + 2] == (byte) 'u' && position + 3 < data.Length &&
                            data[position + 3] == (byte) 'e')
                        {
                            type = TokenType.Boolean;
                        }
                        else if (data[position] == (byte) 'f' && position + 1 < data.Length &&
                                 data[position + 1] == (byte) 'a' && position + 2 < data.Length &&
                                 data[position + 2] == (byte) 'l' && position + 3 < data.Length &&
                                 data[position + 3] == (byte) 's' && position + 4 < data.Length &&
                                 data[position + 4] == (byte) 'e')
                        {
                            type = TokenType.Boolean;
                        }

                        break;
                    }
            }

            return type;
        }

        /// <summary>
        /// Extracts integer value from data.
        /// </summary>
        /// <param name="data">Data from which to extract integer.</param>
        /// <returns>Integer value.</returns>
        public static int cbq(byte[] data)
        {
            // The end position is discarded. Parsing always starts at offset 0 and the result is
            // truncated toward zero.
            int end = 0;
            return pdfrender4net_symbol00(data, 0, out end);
        }

        /// <summary>
        /// Extracts integer value from data.
        /// </summary>
        /// <param name="data">Data from which to extract integer.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Integer value.</returns>
        public static int pdfrender4net_symbol00(byte[] data, out int end)
        {
            return pdfrender4net_symbol00(data, 0, out end);
        }

        /// <summary>
        /// Extracts integer value from data.
        /// </summary>
        /// <param name="data">Data from which to extract integer.</param>
        /// <param name="start">Start of integer definition in data.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Integer value.</returns>
        public static int pdfrender4net_symbol00(byte[] data, int start, out int end)
        {
            // The number is parsed as a double and then cast, so fractional text is accepted and
            // truncated toward zero instead of being rejected.
            return (int) pdfrender4net_symbol01(data, start, out end);
        }

        /// <summary>
        /// Extracts double value from data.
        /// </summary>
        /// <param name="data">Data from which to extract double.</param>
        /// <returns>Double value.</returns>
        public static double cbr(byte[] data)
        {
            int end = 0;
            // The stop position is discarded and scanning starts at offset 0.
            return cbz(data, 0, out end);
        }

        /// <summary>
        /// Extracts double value from data.
        /// </summary>
        /// <param name="data">Data from which to extract double.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Double value.</returns>
        public static double cbv(byte[] data, out int end)
        {
            return cbz(data, 0, out end);
        }

        /// <summary>
        /// Extracts double value from data.
        /// </summary>
        /// <param name="data">Data from which to extract double.</param>
        /// <param name="start">Start of number definition in data.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Double value.</returns>
        public static double cbz(byte[] data, int start, out int end)
        {
            // Leading space is skipped so that the start may point at the whitespace before a
            // number, which is how chained calls pass positions along.
            int begin = start;

            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            // The token runs up to the next space or delimiter. The end position is left on that
            // terminator, not past it, so for "3.5]" the parsed text is "3.5" and the end index
            // points at ']'.
            end = begin;
            while (end < data.Length && (!pdfrender4net_symbol01(data[end]) && !pdfrender4net_symbol02(data[end])))
            {
                ++end;
            }

            // If the start sits on a delimiter or at the end of the data, the slice is empty and
            // parsing it fails.
            byte[] numberData = new byte[end - begin];
            Array.Copy(data, begin, numberData, 0, numberData.Length);

            string text = Encoding.ASCII.GetString(numberData);
            double value = 0;
            try
            {
                // The invariant culture keeps '.' as the decimal separator regardless of the
                // thread's culture.
                value = double.Parse(text, CultureInfo.InvariantCulture);
            }
            catch
            {
                // The reporter always throws, so control never returns here after a failed parse.
                // The initial 0 exists only so that the variable is definitely assigned.
                pdfrender4net_symbol061.pdfrender4net_symbol00("Can not parse numerical value.", data, start);
            }

            return value;
        }

        /// <summary>
        /// Delegates to cbz with start 0, and the end position is dropped.
        /// </summary>
        public static double pdfrender4net_symbol01(byte[] data)
        {
            int end = 0;
            return cbz(data, 0, out end);
        }

        public static double pdfrender4net_symbol01(byte[] data, out int end)
        {
            return pdfrender4net_symbol01(data, 0, out end);
        }

        /// <summary>
        /// Repeats cbz exactly: skip space, take bytes up to the next space or delimiter, and parse
        /// them in the invariant culture. A parse failure throws through the reporter, and the end
        /// position is left on the terminator.
        /// </summary>
        public static double pdfrender4net_symbol01(byte[] data, int start, out int end)
        {
            int begin = start;

            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            while (end < data.Length && (!pdfrender4net_symbol01(data[end]) && !pdfrender4net_symbol02(data[end])))
            {
                ++end;
            }

            byte[] numberData = new byte[end - begin];
            Array.Copy(data, begin, numberData, 0, numberData.Length);

            string text = Encoding.ASCII.GetString(numberData);
            double value = 0;
            try
            {
                value = double.Parse(text, CultureInfo.InvariantCulture);
            }
            catch
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Can not parse numerical value.", data, start);
            }

            return value;
        }

        /// <summary>
        /// Extracts value from data in string format.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <returns>String value from data.</returns>
        public static string cbs(byte[] data)
        {
            int end = 0;
            return cca(data, 0, out end);
        }

        /// <summary>
        /// Extracts value from data in string format.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>String value from data.</returns>
        public static string cbw(byte[] data, out int end)
        {
            return cca(data, 0, out end);
        }

        /// <summary>
        /// Extracts value from data in string format.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <param name="start">Start of value definition in data.</param>
        /// <param name="end">New position in file data.</param>
        ///  <returns>String value from data.</returns>
        public static string cca(byte[] data, int start, out int end)
        {
            // Leading space is skipped first, so begin marks the first real byte. Both the slice
            // copied below and the classification are taken from there.
            int begin = start;

            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;

            // Depth 0 classification lets the method tell a reference or object header apart from
            // a plain leading number.
            TokenType type = pdfrender4net_symbol00(data, begin, 0);

            // Composite values are cut out by their dedicated extractors, which follow brackets,
            // braces or "<<"/">>" nesting. The result is turned into ASCII text and trimmed of
            // surrounding whitespace.
            if (type == TokenType.Array)
            {
                byte[] token = pdfrender4net_symbol06(data, begin, out end);

                return Encoding.ASCII.GetString(token).Trim();
            }
            else if (type == TokenType.PostscriptFunction)
            {
                byte[] token = pdfrender4net_symbol07(data, begin, out end);

                return Encoding.ASCII.GetString(token).Trim();
            }
            else if (type == TokenType.IndirectReference)
            {
                byte[] token = ccg(data, begin, out end);

                return Encoding.ASCII.GetString(token).Trim();
            }
            else if (type == TokenType.ObjectStart)
            {
                byte[] token = pdfrender4net_symbol03(data, begin, out end);

                return Encoding.ASCII.GetString(token).Trim();
            }
            else if (type == TokenType.Dictionary)
            {
                byte[] token = pdfrender4net_symbol08(data, begin, out end);

                return Encoding.ASCII.GetString(token).Trim();
            }
            else
            {
                // Names keep their leading '/'. It is stepped over by hand because '/' is itself a
                // delimiter and would otherwise end the scan at zero bytes. For "/Type /Page" the
                // result is "/Type" and the end index is 5.
                if (data[end] == '/')
                {
                    ++end;
                }
                while (end < data.Length && (!pdfrender4net_symbol01(data[end]) && !pdfrender4net_symbol02(data[end])))
                {
                    ++end;
                }

                // A number is further cut at '%', so text like "12%c", which the general scan
                // takes whole because '%' is not a delimiter, becomes "12" with the end index at
                // 2.
                if (type == TokenType.Number)
                {
                    int numberEnd = begin;
                    while (numberEnd < end && (data[numberEnd] != '%' && !pdfrender4net_symbol01(data[numberEnd]) && !pdfrender4net_symbol02(data[numberEnd])))
                    {
                        ++numberEnd;
                    }

                    end = numberEnd;
                }
            }

            // Scalars are returned untrimmed, as the exact bytes from begin up to end.
            byte[] value = new byte[end - begin];
            Array.Copy(data, begin, value, 0, value.Length);

            return Encoding.ASCII.GetString(value);
        }

        /// <summary>
        /// Extracts string from data.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <returns>Extracted string.</returns>
        public static byte[] cbt(byte[] data)
        {
            int end = 0;
            return ccb(data, 0, out end);
        }

        /// <summary>
        /// Extracts string from data.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Extracted string.</returns>
        public static byte[] cbx(byte[] data, out int end)
        {
            return ccb(data, 0, out end);
        }

        /// <summary>
        /// Extracts string from data.
        /// </summary>
        /// <param name="data">Data from which to extract string.</param>
        /// <param name="start">Start of string definition in data.</param>
        /// <param name="end">New position in file data.</param>
        ///  <returns>Extracted string, prefixed with '#'.</returns>
        public static byte[] ccb(byte[] data, int start, out int end)
        {
            // Leading space is skipped. The byte at begin must exist, because it is read directly
            // to choose between hex and literal form.
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            // A hex string runs to the first '>', and no nesting is possible inside it.
            if (data[end] == '<')
            {
                while (end < data.Length && data[end] != '>')
                {
                    ++end;
                }
            }
            else
            {
                bool closed = false;

                // Literal strings may contain balanced parentheses. The depth goes up at each
                // unescaped '(' and down at each unescaped ')', and the string ends when the depth
                // returns to 0. "(a(b)c)" is therefore taken whole.
                int mplDepth = 0;
                while (end < data.Length && !closed)
                {
                    if (data[end] == '(')
                    {
                        // Counts the backslashes directly before the parenthesis. An even count,
                        // zero included, means the parenthesis is real. An odd count means it is
                        // escaped. In "(a\(b)" the inner '(' has one backslash before it and is
                        // ignored.
                        int mplDelimiterBefore = 0;
                        int i = end - 1;
                        while (i >= 0 && data[i] == '\\')
                        {
                            --i;
                            ++mplDelimiterBefore;
                        }

                        if (mplDelimiterBefore % 2 == 0)
                        {
                            ++mplDepth;
                        }
                    }

                    if (data[end] == ')')
                    {
                        int mplDelimiterBefore = 0;
                        int i = end - 1;
                        while (i >= 0 && data[i] == '\\')
                        {
                            --i;
                            ++mplDelimiterBefore;
                        }

                        if (mplDelimiterBefore % 2 == 0)
                        {
                            --mplDepth;
                        }

                        // Only a closing parenthesis can end the string. The loop then leaves end
                        // on that ')' instead of moving past it.
                        closed = (mplDepth == 0);
                    }

                    if (!closed)
                    {
                        ++end;
                    }
                }
            }
            // Moves past the closing ')' or '>' so that it is included in the token. If the string
            // never closed, end is already at the end of the data and the rest of the data is
            // returned.
            if (end < data.Length)
            {
                ++end;
            }

            byte[] token = new byte[end - begin];
            Array.Copy(data, begin, token, 0, token.Length);

            token = global::pdfrender4net_symbol041.pdfrender4net_symbol001.ccw(token);

            // The '#' prefix marks the bytes as an extracted string. The peek classifier
            // recognises that leading '#' as String.
            byte[] prefixed = new byte[token.Length + 1];
            prefixed[0] = (byte) '#';
            Array.Copy(token, 0, prefixed, 1, token.Length);
            token = prefixed;

            return token;
        }

        /// <summary>
        /// Extracts indirect reference object from data.
        /// </summary>
        /// <param name="data">Data from which to extract object.</param>
        /// <returns>Indirect reference object.</returns>
        public static byte[] ccd(byte[] data)
        {
            int end = 0;
            return ccg(data, 0, out end);
        }

        /// <summary>
        /// Extracts indirect reference object from data.
        /// </summary>
        /// <param name="data">Data from which to extract object.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Indirect reference object.</returns>
        public static byte[] ccf(byte[] data, out int end)
        {
            return ccg(data, 0, out end);
        }

        /// <summary>
        /// Extracts indirect reference object from data.
        /// </summary>
        /// <param name="data">Data from which to extract object.</param>
        /// <param name="start">Start of reference definition in data.</param>
        /// <param name="end">New position in file data.</param>
        ///  <returns>Indirect reference object.</returns>
        public static byte[] ccg(byte[] data, int start, out int end)
        {
            // A reference is taken from its first non-space byte through the first 'R' or 'r'
            // found, whatever lies between.
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            while (end < data.Length && data[end] != 'R' && data[end] != 'r')
            {
                ++end;
            }
            // No 'R' before the end of the data means there is no reference to take, and the
            // reporter throws.
            if (end >= data.Length)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid indirect reference definition.", data, begin);
            }
            // Includes the 'R'. For "12 0 R /X" the result is "12 0 R" and the end index is 6.
            ++end;

            byte[] reference = new byte[end - begin];
            Array.Copy(data, begin, reference, 0, reference.Length);

            return reference;
        }
        #endregion

        #region Get complete object/definition
        /// <summary>
        /// Extracts name from the file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of a name definition.</param>
        /// <param name="end">Position of name end.</param>
        /// <returns>Extracted name.</returns>
        public static byte[] pdfrender4net_symbol02(byte[] data, int start, out int end)
        {
            // Skips leading space so that chained positions may point at whitespace.
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            // One leading delimiter, normally '/', is always taken. Besides keeping a name's
            // slash, this guarantees progress when the dictionary parser uses this method to skip
            // an Invalid token that starts with ')' or '>'.
            if (pdfrender4net_symbol02(data[end]))
            {
                ++end;
            }

            // For "/Font<<" the result is "/Font", and end stops on the '<'.
            while (end < data.Length && (!pdfrender4net_symbol01(data[end]) && !pdfrender4net_symbol02(data[end])))
            {
                ++end;
            }

            byte[] name = new byte[end - begin];
            Array.Copy(data, begin, name, 0, name.Length);

            return name;
        }

        /// <summary>
        /// Extracts object header (up to the obj keyword) from data.
        /// </summary>
        /// <param name="data">Data from which to extract object header.</param>
        /// <returns>Object header raw data.</returns>
        public static byte[] pdfrender4net_symbol02(byte[] data)
        {
            int end = 0;
            return pdfrender4net_symbol03(data, 0, out end);
        }

        /// <summary>
        /// Extracts object header (up to the obj keyword) from data.
        /// </summary>
        /// <param name="data">Data from which to extract object header.</param>
        /// <param name="end">New position in data.</param>
        /// <returns>Object header raw data.</returns>
        public static byte[] pdfrender4net_symbol02(byte[] data, out int end)
        {
            return pdfrender4net_symbol03(data, 0, out end);
        }

        /// <summary>
        /// Extracts object header (up to and including the obj keyword) from the file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of object header.</param>
        /// <param name="end">Position after the obj keyword.</param>
        /// <returns>Extracted object header.</returns>
        public static byte[] pdfrender4net_symbol03(byte[] data, int start, out int end)
        {
            // Leading space is skipped. The header must then contain the bytes "obj" somewhere
            // ahead.
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            while (true)
            {
                // Checked before the three-byte comparison so that the comparison never reads past
                // the data. Running out of data without finding "obj" makes the reporter throw.
                if (end + 2 >= data.Length)
                {
                    pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid object header definition.", data, begin);
                }
                if (data[end] == 'o' &&
                    data[end + 1] == 'b' &&
                    data[end + 2] == 'j')
                {
                    // Two steps move end onto the 'j', and the step after the loop moves it past
                    // the 'j'. For "1 0 obj<<" the header is "1 0 obj" and the end index is 7.
                    ++end;
                    ++end;
                    break;
                }
                ++end;
            }

            ++end;
            byte[] header = new byte[end - begin];
            Array.Copy(data, begin, header, 0, header.Length);

            return header;
        }

        /// <summary>
        /// Extracts comment from data.
        /// </summary>
        /// <param name="data">Data from which to extract comment.</param>
        /// <returns>Comment raw data.</returns>
        public static byte[] pdfrender4net_symbol03(byte[] data)
        {
            int end = 0;
            return pdfrender4net_symbol04(data, 0, out end);
        }

        /// <summary>
        /// Extracts comment from data.
        /// </summary>
        /// <param name="data">Data from which to extract comment.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Comment raw data.</returns>
        public static byte[] pdfrender4net_symbol03(byte[] data, out int end)
        {
            return pdfrender4net_symbol04(data, 0, out end);
        }

        /// <summary>
        /// Extracts comment definition from the file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of comment definition.</param>
        /// <param name="end">Position of comment end.</param>
        /// <returns>Extracted comment.</returns>
        public static byte[] pdfrender4net_symbol04(byte[] data, int start, out int end)
        {
            // The comment runs from its first non-space byte, normally '%', up to but not
            // including the next CR or LF.
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;
            // End stays on the line break. The classifiers treat CR and LF as space, so the next
            // peek skips the break without further work.
            while (end < data.Length && (data[end] != '\r' && data[end] != '\n'))
            {
                ++end;
            }

            byte[] comment = new byte[end - begin];
            Array.Copy(data, begin, comment, 0, comment.Length);

            return comment;
        }

        /// <summary>
        /// Extracts next object from data.
        /// </summary>
        /// <param name="data">Data from which to extract object.</param>
        /// <returns>Object raw data.</returns>
        public static byte[] pdfrender4net_symbol04(byte[] data)
        {
            int end = 0;
            return pdfrender4net_symbol05(data, 0, out end);
        }

        /// <summary>
        /// Extracts next object from data.
        /// </summary>
        /// <param name="data">Data from which to extract object.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Object raw data.</returns>
        public static byte[] pdfrender4net_symbol04(byte[] data, out int end)
        {
            return pdfrender4net_symbol05(data, 0, out end);
        }

        /// <summary>
        /// Extracts object definition from file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of object definition.</param>
        /// <param name="end">Position of object end.</param>
        /// <returns>Extracted definition.</returns>
        public static byte[] pdfrender4net_symbol05(byte[] data, int start, out int end)
        {
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            // Null with end equal to begin signals that only whitespace was left. cbm's loop and
            // other callers rely on this instead of an exception.
            if (begin >= data.Length)
            {
                end = begin;
                return null;
            }

            end = begin;

            // Depth 0 classification, so "12 0 R" is taken as a reference and not just as the
            // number 12.
            TokenType type = pdfrender4net_symbol00(data, begin, 0);
            byte[] definition = null;

            if (type == TokenType.Array)
            {
                return pdfrender4net_symbol06(data, begin, out end);
            }
            else if (type == TokenType.IndirectReference)
            {
                return ccg(data, begin, out end);
            }
            else if (type == TokenType.Dictionary)
            {
                return pdfrender4net_symbol08(data, begin, out end);
            }
            else if (type == TokenType.String)
            {
                return ccb(data, begin, out end);
            }
            else
            {
                if (data[end] == '/')
                {
                    ++end;
                }
                while (end < data.Length && (!pdfrender4net_symbol01(data[end]) && !pdfrender4net_symbol02(data[end])))
                {
                    ++end;
                }

                definition = new byte[end - begin];
                Array.Copy(data, begin, definition, 0, definition.Length);
            }
            return definition;
        }

        /// <summary>
        /// Extracts object from file data.
        /// </summary>
        /// <param name="type">Type of object to extract.</param>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of object definition.</param>
        /// <param name="end">Position of object end.</param>
        /// <returns>Extracted definition.</returns>
        public static byte[] pdfrender4net_symbol00(TokenType type, byte[] data, int start, out int end)
        {
            // With None the caller has reached the end. End still moves one byte forward so that a
            // loop driven by this method keeps advancing.
            if (type == TokenType.None)
            {
                end = start + 1;
                return null;
            }

            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;

            byte[] definition = null;
            // The caller supplies the type, so no classification is repeated here. Passing a type
            // that does not match the bytes produces a slice cut by the wrong rule.
            switch (type)
            {
                case TokenType.Array:
                    {
                        definition = pdfrender4net_symbol06(data, begin, out end);
                        break;
                    }
                case TokenType.IndirectReference:
                    {
                        definition = ccg(data, begin, out end);
                        break;
                    }
                case TokenType.Dictionary:
                    {
                        definition = pdfrender4net_symbol08(data, begin, out end);
                        break;
                    }
                case TokenType.String:
                    {
                        definition = ccb(data, begin, out end);
                        break;
                    }
                default:
                    {
                        if (data[end] == '/')
                        {
                            ++end;
                        }
                        // This scan stops on any space or delimiter and so ends names, numbers and
                        // keywords alike.
                        while (end < data.Length && !pdfrender4net_symbol00(data[end]))
                        {
                            ++end;
                        }

                        // A token that starts with a delimiter such as ']' or ')' would be empty.
                        // Taking one byte instead means every call consumes at least one byte, so
                        // "]" comes back as the one-byte token "]".
                        if (end == begin)
                        {
                            ++end;
                        }

                        definition = new byte[end - begin];
                        Array.Copy(data, begin, definition, 0, definition.Length);
                        break;
                    }
            }
            return definition;
        }

        /// <summary>
        /// Extracts whole array definition from token data.
        /// </summary>
        /// <param name="data">Data from which to extract array object.</param>
        /// <returns>Array definition data.</returns>
        public static byte[] pdfrender4net_symbol05(byte[] data)
        {
            int end = 0;
            return pdfrender4net_symbol06(data, 0, out end);
        }

        /// <summary>
        /// Extracts whole array definition from token data.
        /// </summary>
        /// <param name="data">Data from which to extract array object.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Array definition data.</returns>
        public static byte[] pdfrender4net_symbol05(byte[] data, out int end)
        {
            return pdfrender4net_symbol06(data, 0, out end);
        }

        /// <summary>
        /// Extracts array definition from data.
        /// </summary>
        /// <param name="data">Data from which to extract array.</param>
        /// <param name="start">Position in data.</param>
        /// <param name="end">Position of definition termination.</param>
        /// <returns>Array raw data.</returns>
        public static byte[] pdfrender4net_symbol06(byte[] data, int start, out int end)
        {
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;

            // mplTermination is the bracket nesting depth. mplStringStart is true while inside a
            // literal string, where brackets are ignored, so "[(a]b) 1]" is not cut at the ']'
            // inside the parentheses.
            int mplTermination = 0;
            bool mplStringStart = false;

            do
            {
                // The first byte is expected to be '[' and sets the depth to 1. The closing ']'
                // that brings the depth back to 0 ends the scan with end on that bracket.
                if (data[end] == '[' && !mplStringStart)
                {
                    ++mplTermination;
                }
                if (data[end] == ']' && !mplStringStart)
                {
                    --mplTermination;
                    if (mplTermination == 0)
                    {
                        break;
                    }
                }
                // A '(' preceded by a backslash does not open a string. The '(' test comes first,
                // so the byte before is read only when a parenthesis is found.
                if (data[end] == '(' &&
                    data[end - 1] != '\\' && !mplStringStart)
                {
                    mplStringStart = true;
                }
                // A ')' closes the string only when it follows an even number of backslashes. With
                // an odd count the string stays open.
                if (data[end] == ')')
                {
                    if (mplStringStart)
                    {
                        int mplDelimiterBefore = 0;
                        int i = end - 1;
                        while (data[i] == '\\')
                        {
                            --i;
                            ++mplDelimiterBefore;
                        }
                        mplStringStart = !(mplDelimiterBefore % 2 == 0);
                    }
                }

                ++end;
            } while (end != data.Length);

            // Reaching the end of the data without balancing the brackets makes the reporter
            // throw.
            if (end == data.Length)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid array definition.", data, begin);
            }
            // Includes the closing ']'. For "[1 [2] 3] x" the depth goes 1, 2, 1, 0 at indices 0,
            // 3, 5, 8, so the result is "[1 [2] 3]" and the end index is 9.
            ++end;

            byte[] array = new byte[end - begin];
            Array.Copy(data, begin, array, 0, array.Length);

            return array;
        }

        /// <summary>
        /// Extracts postscript function definition from data.
        /// </summary>
        /// <param name="data">Data from which to extract function.</param>
        /// <param name="start">Position in data.</param>
        /// <param name="end">Position of definition termination.</param>
        /// <returns>Function raw data.</returns>
        public static byte[] pdfrender4net_symbol07(byte[] data, int start, out int end)
        {
            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;

            // Same depth and string tracking as the array extractor, but counting '{' and '}'.
            // Braces inside literal strings do not change the depth.
            int mplTermination = 0;
            bool mplStringStart = false;

            do
            {
                if (data[end] == '{' && !mplStringStart)
                {
                    ++mplTermination;
                }
                if (data[end] == '}' && !mplStringStart)
                {
                    --mplTermination;
                    if (mplTermination == 0)
                    {
                        break;
                    }
                }
                if (data[end] == '(' &&
                    data[end - 1] != '\\' && !mplStringStart)
                {
                    mplStringStart = true;
                }
                if (data[end] == ')')
                {
                    if (mplStringStart)
                    {
                        int mplDelimiterBefore = 0;
                        int i = end - 1;
                        while (data[i] == '\\')
                        {
                            --i;
                            ++mplDelimiterBefore;
                        }
                        mplStringStart = !(mplDelimiterBefore % 2 == 0);
                    }
                }

                ++end;
            } while (end != data.Length);

            // An unbalanced function body makes the reporter throw. The '}' that ended the loop is
            // then included in the result.
            if (end == data.Length)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid PostScript function definition.", data, begin);
            }
            ++end;

            byte[] function = new byte[end - begin];
            Array.Copy(data, begin, function, 0, function.Length);

            return function;
        }

        /// <summary>
        /// Extracts dictionary object from data.
        /// </summary>
        /// <param name="data">Data from which to extract dictionary object.</param>
        /// <returns>Raw data of dictionary object.</returns>
        public static byte[] pdfrender4net_symbol06(byte[] data)
        {
            int end = 0;
            return pdfrender4net_symbol08(data, 0, out end);
        }

        /// <summary>
        /// Extracts dictionary object from data.
        /// </summary>
        /// <param name="data">Data from which to extract dictionary object.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Raw data of dictionary object.</returns>
        public static byte[] pdfrender4net_symbol06(byte[] data, out int end)
        {
            return pdfrender4net_symbol08(data, 0, out end);
        }

        /// <summary>
        /// Extracts dictionary definition from dictionary object.
        /// </summary>
        /// <param name="data">Dictionary object.</param>
        /// <param name="start">Start of dictionary definition.</param>
        /// <param name="end">Position after found dictionary definition.</param>
        /// <returns>Dictionary definition data.</returns>
        public static byte[] pdfrender4net_symbol08(byte[] data, int start, out int end)
        {
            // A one-byte zero pad lets the two-byte look at end + 1 read safely at the last real
            // byte. The caller's array is not modified, and the result is copied from the padded
            // copy.
            byte[] padded = new byte[data.Length + 1];
            Array.Copy(data, 0, padded, 0, data.Length);
            data = padded;

            int begin = start;
            while (begin < data.Length && pdfrender4net_symbol01(data[begin]))
            {
                ++begin;
            }

            end = begin;

            // mplTermination counts "<<" nesting, mplStringStart marks a literal string, and
            // mplSkipNew asks the loop to jump over the second '>' of an inner ">>".
            int mplTermination = 0;
            bool mplStringStart = false;
            bool mplSkipNew = false;

            do
            {
                // Only the pair "<<" opens a level. The second '<' of that pair is excluded from
                // the hex-string test below by its check of the byte before it.
                if (data[end] == '<' && data[end + 1] == '<' && !mplStringStart)
                {
                    ++mplTermination;
                }
                // At depth 0 the loop stops with end on the first '>' of the closing pair. An
                // inner ">>" instead sets mplSkipNew, so its second '>' is not counted again as
                // the start of another pair.
                if (data[end] == '>' && data[end + 1] == '>' && !mplStringStart)
                {
                    --mplTermination;
                    if (mplTermination == 0)
                    {
                        break;
                    }
                    mplSkipNew = true;
                }

                // A single '<' opens a hex string; its closing '>' is passed over so it is not
                // taken as part of ">>".
                if (data[end] == '<' && data[end + 1] != '<' && end > begin && data[end - 1] != '<' && !mplStringStart)
                {
                    // The limit end + 1 < data.Length keeps this scan inside the padded copy.
                    while (end + 1 < data.Length && data[end] != '>')
                    {
                        ++end;
                    }
                }

                // A '(' preceded by a backslash does not open a string. Inside a string, '<' and
                // '>' do not affect the depth.
                if (data[end] == '(' &&
                    data[end - 1] != '\\' && !mplStringStart)
                {
                    mplStringStart = true;
                }
                // A ')' closes the string only after an even number of backslashes. An odd count
                // means it is escaped and the string continues.
                if (data[end] == ')')
                {
                    if (mplStringStart)
                    {
                        int mplDelimiterBefore = 0;
                        int i = end - 1;
                        while (data[i] == '\\')
                        {
                            --i;
                            ++mplDelimiterBefore;
                        }
                        mplStringStart = !(mplDelimiterBefore % 2 == 0);
                    }
                }

                ++end;
                if (mplSkipNew)
                {
                    ++end;
                    mplSkipNew = false;
                }
            } while (end < data.Length);

            // An unterminated dictionary gives null and not an exception.
            if (end == data.Length)
            {
                return null;
            }

            // Two steps take both bytes of the closing ">>". For "<</A 1>>" the closing pair
            // starts at index 6, so end becomes 8 and all eight bytes are returned.
            ++end;
            ++end;

            byte[] dictionary = new byte[end - begin];
            Array.Copy(data, begin, dictionary, 0, dictionary.Length);

            return dictionary;
        }
        #endregion

        #region Token to object
        /// <summary>
        /// Creates property list with data from dictionary object.
        /// </summary>
        /// <param name="data">Dictionary object.</param>
        /// <param name="knownKeys">Names that start a new key when they appear where a value is expected; may be null.</param>
        /// <returns>Dictionary with loaded properties.</returns>
        public static PropertyList pdfrender4net_symbol00(byte[] data, Hashtable knownKeys)
        {
            // Null input yields an empty property list instead of an error.
            PropertyList properties = new PropertyList();
            if (data == null)
            {
                return properties;
            }

            int position = 0;
            while (position < data.Length && pdfrender4net_symbol01(data[position]))
            {
                ++position;
            }
            // Assumes the first non-space bytes are "<<" and jumps over them, so parsing starts on
            // the first key.
            position += 2; //Shift <<
            int end = position;

            // An empty mplKey means no key is waiting for a value. Each stored pair resets it, so
            // keys and values alternate.
            string mplKey = "";
            byte[] mplContent = null;

            // Runs until only whitespace is left. The closing ">>" classifies as Invalid and is
            // consumed one '>' at a time by the Invalid branch, which also clears any pending key.
            TokenType type = pdfrender4net_symbol00(data, position, 0);
            while (type != TokenType.None)
            {
                // A name with no pending key becomes the key. cca returns it with its leading
                // slash, so keys are stored as "/Type" and not "Type".
                if (type == TokenType.Name && mplKey == "")
                {
                    mplKey = cca(data, position, out end);
                    position = end;
                    type = pdfrender4net_symbol00(data, position, 0);
                }
                else
                {
                    switch (type)
                    {
                        case TokenType.Name:
                            {
                                string mplValue = cca(data, position, out end);
                                // A name in value position that appears in knownKeys starts a new
                                // key instead of being taken as a value. With knownKeys containing
                                // "/B", the text "/A /B 1" stores only "/B" with "1", and "/A" is
                                // dropped. The Hashtable indexer gives null for a missing key,
                                // which is what this test checks.
                                if (knownKeys != null && knownKeys[mplValue] != null)
                                {
                                    mplKey = mplValue;
                                    position = end;
                                    type = pdfrender4net_symbol00(data, position, 0);
                                    continue;
                                }
                                // A name value is stored as its ASCII bytes including the slash.
                                mplContent = Encoding.ASCII.GetBytes(mplValue);
                                position = end;
                                break;
                            }
                        case TokenType.Comment:
                            {
                                // A comment is stepped over without touching the pending key, so a
                                // comment between a key and its value does not separate them.
                                pdfrender4net_symbol04(data, position, out end);
                                position = end;
                                type = pdfrender4net_symbol00(data, position, 0);
                                continue;
                            }
                        case TokenType.Array:
                            {
                                mplContent = pdfrender4net_symbol06(data, position, out end);
                                position = end;
                                break;
                            }
                        case TokenType.Boolean:
                            {
                                string mplValue = cca(data, position, out end);
                                position = end;
                                mplContent = Encoding.ASCII.GetBytes(mplValue);
                                break;
                            }
                        case TokenType.Dictionary:
                            {
                                // A nested dictionary that follows a key is stored whole as raw
                                // bytes. Without a pending key only its "<<" is skipped, and its
                                // entries are then read into this same property list.
                                if (mplKey != "")
                                {
                                    mplContent = pdfrender4net_symbol08(data, position, out end);
                                    position = end;
                                }
                                else
                                {
                                    position += 2; // Shift <<
                                }
                                break;
                            }
                        case TokenType.IndirectReference:
                            {
                                mplContent = ccg(data, position, out end);
                                position = end;
                                break;
                            }
                        case TokenType.String:
                            {
                                // String values come from ccb and therefore carry its leading '#'.
                                mplContent = ccb(data, position, out end);
                                position = end;
                                break;
                            }
                        // Only a plain number reaches this case. "12 0 R" classifies as
                        // IndirectReference first and is stored whole by the case above.
                        case TokenType.Number:
                            {
                                string mplValue = cca(data, position, out end);
                                position = end;
                                mplContent = Encoding.ASCII.GetBytes(mplValue);
                                break;
                            }
                        case TokenType.Null:
                            {
                                // A null value consumes the keyword and clears the key, so "/A
                                // null" adds no entry at all.
                                cca(data, position, out end);
                                position = end;
                                mplKey = "";
                                break;
                            }
                        case TokenType.Invalid:
                        case TokenType.ObjectStart:
                        case TokenType.ObjectEnd:
                        case TokenType.PostscriptFunction:
                            {
                                // Tokens that cannot be values are skipped one name-like token at
                                // a time, and the pending key is dropped with them.
                                pdfrender4net_symbol02(data, position, out end);
                                position = end;
                                mplKey = "";
                                break;
                            }
                    }

                    // Stores the completed pair and clears both slots. The Null and Invalid
                    // branches have already cleared the key, so they store nothing.
                    if (mplKey != "")
                    {
                        properties.pdfrender4net_symbol00(mplKey, mplContent);
                        mplKey = "";
                        mplContent = null;
                    }
                    type = pdfrender4net_symbol00(data, position, 0);
                }
            }
            return properties;
        }
        #endregion

        #region Other
        /// <summary>
        /// Determines next token in file stream.
        /// </summary>
        /// <param name="data">File stream.</param>
        /// <returns>Type of found token.</returns>
        public static TokenType cce(byte[] data)
        {
            // Classifies what follows an object header that starts at offset 0, and discards the
            // end position.
            int end = 0;
            return cby(data, out end);
        }

        /// <summary>
        /// Determines next token in file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Type of found token.</returns>
        public static TokenType cby(byte[] data, out int end)
        {
            return ccc(data, 0, out end);
        }

        /// <summary>
        /// Determines next token in file data.
        /// </summary>
        /// <param name="data">File data.</param>
        /// <param name="start">Start of file data.</param>
        /// <param name="end">New position in file data.</param>
        /// <returns>Type of found token.</returns>
        public static TokenType ccc(byte[] data, int start, out int end)
        {
            // Walks a header of the form "n g obj" and returns the type of the token after "obj",
            // with comments skipped. The end output is the position of that token. For "7 0 obj
            // %c\n<</A 1>>" the result is Dictionary and the end index is 11, the position of the
            // line break before "<<".
            int position = start;
            int next = start;

            // For a well-formed header the depth 0 lookahead already sees "n g obj" and reports
            // ObjectStart at the first number. That case goes straight to the else branch below.
            TokenType type = pdfrender4net_symbol00(data, position, 0);
            switch (type)
            {
                case TokenType.Number:
                case TokenType.ObjectStart:
                    {
                        break;
                    }
                default:
                    {
                        // Anything but a number or a header at the first token, for example a
                        // reference "12 0 R", makes the reporter throw.
                        pdfrender4net_symbol061.pdfrender4net_symbol00("Unexpected token found on first position.", data, position);
                        break;
                    }
            }
            if (type == TokenType.Number)
            {
                // This path is taken only when the lookahead stops on a plain number. For "1 2 3
                // obj" the depth cap makes the first token Number, and the header is then read
                // from "2 3 obj" at the second step.
                cca(data, position, out next);
                position = next;
            }
            else
            {
                // cca cuts the whole header through "obj", and the end position then points just
                // past the keyword.
                cca(data, position, out end);
                type = pdfrender4net_symbol00(data, end, 0);
                // Comments between the header and the body are skipped. The comment extractor
                // leaves end on the line break, and the next peek skips that break.
                while (type == TokenType.Comment)
                {
                    pdfrender4net_symbol04(data, end, out end);
                    type = pdfrender4net_symbol00(data, end, 0);
                }
                return type;
            }

            type = pdfrender4net_symbol00(data, position, 0);
            switch (type)
            {
                case TokenType.Number:
                case TokenType.ObjectStart:
                    {
                        break;
                    }
                default:
                    {
                        pdfrender4net_symbol061.pdfrender4net_symbol00("Unexpected token found on second position.", data, position);
                        break;
                    }
            }
            if (type == TokenType.Number)
            {
                cca(data, position, out next);
                position = next;
            }
            else
            {
                cca(data, position, out end);
                type = pdfrender4net_symbol00(data, end, 0);

                while (type == TokenType.Comment)
                {
                    pdfrender4net_symbol04(data, end, out end);
                    type = pdfrender4net_symbol00(data, end, 0);
                }
                return type;
            }

            type = pdfrender4net_symbol00(data, position, 0);
            // By the third token only a header is acceptable. Anything else makes the reporter
            // throw.
            if (type != TokenType.ObjectStart)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Unexpected token found on third position.", data, position);
            }
            cca(data, position, out end);
            type = pdfrender4net_symbol00(data, end, 0);
            while (type == TokenType.Comment)
            {
                pdfrender4net_symbol04(data, end, out end);
                type = pdfrender4net_symbol00(data, end, 0);
            }
            return pdfrender4net_symbol00(data, end, 0);
        }

        /// <summary>
        /// Removes prefix (object definition) from data.
        /// </summary>
        /// <param name="data">Data to be processed.</param>
        /// <returns>Data without define object prefix.</returns>
        public static byte[] pdfrender4net_symbol07(byte[] data)
        {
            // Null input gives null. Input without an object header is returned unchanged, as the
            // same array.
            if (data == null)
            {
                return null;
            }

            int position = 0;
            byte[] result = null;
            TokenType type = cbp(data);
            // Leading comment lines are stepped over before the header is looked for.
            while (type == TokenType.Comment)
            {
                pdfrender4net_symbol04(data, position, out position);
                type = pdfrender4net_symbol00(data, position, 0);
            }
            if (pdfrender4net_symbol00(data, position, 0) == TokenType.ObjectStart)
            {
                // ccc consumes the header and any comments after it, and returns the type of the
                // body and its start position.
                type = ccc(data, position, out position);
                // The body is cut by the extractor that matches its type. For "3 0 obj\n[1
                // 2]\nendobj" the result is "[1 2]". A body of any type not listed here leaves the
                // result null.
                if (type == TokenType.Array)
                {
                    result = pdfrender4net_symbol06(data, position, out position);
                }
                if (type == TokenType.Dictionary)
                {
                    result = pdfrender4net_symbol08(data, position, out position);
                }
                if (type == TokenType.IndirectReference)
                {
                    result = ccg(data, position, out position);
                }
                if (type == TokenType.String)
                {
                    result = ccb(data, position, out position);
                }
                if (type == TokenType.Boolean ||
                    type == TokenType.Name ||
                    type == TokenType.Null ||
                    type == TokenType.Number)
                {
                    // Scalar bodies come back as their ASCII text, for example "true", "/Name" or
                    // "42".
                    string value = cca(data, position, out position);
                    result = Encoding.ASCII.GetBytes(value);
                }
                return result;
            }

            return data;
        }

        /// <summary>
        /// Extracts stream data from the file stream.
        /// </summary>
        /// <param name="data">File stream data.</param>
        /// <param name="length">Length of data in file stream.</param>
        /// <returns>Raw stream data.</returns>
        public static byte[] cbu(byte[] data, int length)
        {
            // Returns the bytes between the line break after the "stream" keyword and the end of
            // the body. The declared length is used only when it looks consistent with the data.
            byte[] result = null;
            if (data == null)
            {
                return result;
            }

            string dataString;

            // With a declared length of 0 nothing is copied. The result is a one-byte array
            // holding a space (32) when "stream" is found before "endstream" in the text, and null
            // otherwise.
            if (length == 0)
            {
                dataString = Encoding.ASCII.GetString(data);
                if (dataString.IndexOf("stream") < dataString.IndexOf("endstream"))
                {
                    result = new byte[1];
                    result[0] = 32;
                }
                return result;
            }

            int position = 0;
            // The stream dictionary is found at the first '<' and skipped whole, so keys such as
            // Length inside it are not mistaken for the body.
            while (position < data.Length && data[position] != '<')
            {
                ++position;
            }
            if (position >= data.Length)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid stream definition.", data, 0);
            }
            pdfrender4net_symbol08(data, position, out position);

            // Skips the space after the dictionary, then the next word, which is the stream
            // keyword, then anything else up to the line break.
            while (position < data.Length && pdfrender4net_symbol01(data[position]))
            {
                ++position;
            }
            while (position < data.Length && !pdfrender4net_symbol01(data[position]))
            {
                ++position;
            }
            while (position < data.Length && data[position] != '\r' && data[position] != '\n')
            {
                ++position;
            }
            if (position >= data.Length)
            {
                pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid stream definition.", data, 0);
            }
            // Consumes CR LF, a lone LF or a lone CR, so that the body starts on the byte right
            // after the line break.
            if (data[position] == '\r')
            {
                ++position;
                if (position < data.Length && data[position] == '\n')
                {
                    ++position;
                }
            }
            else if (data[position] == '\n')
            {
                ++position;
            }

            // The declared length is trusted only if it is shorter than the remaining data and
            // leaves fewer than 24 bytes after it. With 120 bytes remaining, a length of 100
            // leaves 20 and is copied directly, while a length of 50 leaves 70 and falls through
            // to the "endstream" search.
            int remaining = data.Length - position;
            if (length > 0 && length < remaining && remaining - length < 24)
            {
                result = new byte[length];
                Array.Copy(data, position, result, 0, result.Length);
            }
            else
            {
                // Searches backward from the last possible start for the final "endstream" using
                // ordinal comparison, so binary bytes in the body are matched exactly.
                int end = data.Length - 9;
                while (end > 0 && string.CompareOrdinal(Encoding.ASCII.GetString(data, end, 9), "endstream") != 0)
                {
                    --end;
                }

                if (end > 0)
                {
                    // Removes the line break before "endstream" from the body: one byte, plus a CR
                    // when that byte is an LF preceded by CR. For "...AB\r\nendstream" the copy
                    // ends at 'B'.
                    end -= 1;
                    if (end > 0 && data[end] == '\n' && data[end - 1] == '\r')
                    {
                        end -= 1;
                    }
                    // A body whose end would come before its start cannot be cut, and the reporter
                    // throws.
                    if (end < position)
                    {
                        pdfrender4net_symbol061.pdfrender4net_symbol00("Invalid stream definition.", data, position);
                    }
                    result = new byte[end - position];
                    Array.Copy(data, position, result, 0, result.Length);
                }
                else
                {
                    // Without an "endstream" marker the result is null rather than a guess at the
                    // body.
                    result = null;
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Reports an error.
        /// </summary>
        /// <param name="message">Description of error.</param>
        /// <param name="data">Data where error occured.</param>
        /// <param name="position">Position of error.</param>
        public static void pdfrender4net_symbol00(string message, byte[] data, int position)
        {
            // The data is Base64-encoded so that arbitrary binary content fits into the message
            // text. Every caller relies on this method never returning: it always throws, carrying
            // the message, the encoded data and the start position.
            string encodedData = Convert.ToBase64String(data);

            throw new global::pdfrender4net_symbol05.pdfrender4net_symbol08(string.Format("\r\n{0}\r\nData: {1}\r\nStart: {2}", message, encodedData, position));
        }
    }
}
