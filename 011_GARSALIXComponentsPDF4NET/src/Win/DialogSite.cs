/*
 * Builds PDF COS objects such as arrays, dictionaries, names, numbers, strings, booleans, nulls,
 * indirect references and stream containers from tokens produced by a PcitureInvoker lexer over a
 * PDFStream. BuildImage parses a complete numbered object, RebuildControl and AllocateBuilder
 * parse nested arrays and dictionaries by recursing into each other, and HideMenu parses a single
 * bare object. The lexer writes each token's bytes into the caller's buffer and returns their
 * length, with a negative length meaning failure. A token must therefore be converted before the
 * next lexer call overwrites it. String and stream bytes pass through the current security
 * handler, keyed by the object and generation numbers, and any parse failure is returned as null
 * up the recursion.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Security;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    class DialogSite
    {
        /// <summary>
        /// BuildImage and ReplaceComponent read stream body bytes directly from this stream after
        /// the lexer has returned its last token.
        /// </summary>
        PDFStream stream ;
        PcitureInvoker lexer;
        PDFSecurityHandler securityHandler;

        internal  DialogSite(PDFStream sourceStream)
        {
            stream = sourceStream;
            lexer = new PcitureInvoker (sourceStream);
            // A SolutionEditor is the handler until the SortIcon setter replaces it; later parses
            // use whichever handler is set at that time.
            securityHandler = new SolutionEditor();
        }

         internal  PDFStream RegisterPath
        {
            get { return stream; }
        }

         internal  PcitureInvoker PrintDatabase
        {
            get { return lexer; }
        }

        internal PDFSecurityHandler SortIcon
        {
            get { return securityHandler; }
            set { securityHandler = value; }
        }

        /// <summary>
        /// Parses array elements up to the closing windowHandle token. Consecutive cancelToken
        /// numbers are held back in case a containerSet token turns the last two into an indirect
        /// reference.
        /// </summary>
        internal PDFCosArray RebuildControl(byte[] buffer, long objectNumber, int generationNumber)
        {
            // Up to two pending numbers: numberCount says how many of firstNumber and secondNumber
            // are waiting to be added.
            int firstNumber = 0;
            int secondNumber = 0;
            int numberCount = 0;
            SymbolStream tokenType;
            int len;
            PDFCosArray array = new PDFCosArray();
            while (true)
            {
                len = this.lexer.BuildImage(buffer, out tokenType);
                // A lexer failure discards the partial array; callers treat null as a parse error.
                if (len < 0)
                {
                    return null;
                }
                switch (tokenType)
                {
                    case SymbolStream.cancelToken:
                    case SymbolStream.containerSet:
                        break;

                    // Any token other than a number or containerSet means the pending numbers
                    // cannot form a reference, so they are added as plain numbers in their
                    // original order.
                    default:
                        if (numberCount > 0)
                        {
                            array.Add(new PDFCosNumber((double)firstNumber));
                        }
                        if (numberCount > 1)
                        {
                            array.Add(new PDFCosNumber((double)secondNumber));
                        }
                        numberCount = 0;
                        break;
                }
                // When a third number arrives, the oldest pending one is emitted and the second
                // shifts up; tokens 5 6 7 followed by windowHandle yield 5 when 7 arrives, then 6
                // and 7 are flushed, giving [5 6 7].
                if ((tokenType == SymbolStream.cancelToken) && (numberCount == 2))
                {
                    array.Add(new PDFCosNumber((double)firstNumber));
                    firstNumber = secondNumber;
                    numberCount--;
                }
                switch (tokenType)
                {
                    case SymbolStream.activeSyncObject:
                    case SymbolStream.pathList:
                    case SymbolStream.childData:
                    case SymbolStream.generatorEnabled:
                    case SymbolStream.parentOptions:
                    case SymbolStream.windowID:
                        return null;

                    // The pending numbers were flushed by the first switch before this return.
                    case SymbolStream.windowHandle:
                        array.JoinActivity = false;
                        return array;

                    case SymbolStream.cancelToken:
                        if (numberCount == 0)
                        {
                            // Pending numbers go through an int cast, so any fractional part is
                            // dropped before they are stored as doubles.
                            firstNumber = (int)ConditionSet.RegisterPath(buffer, 0, len);
                        }
                        if (numberCount == 1)
                        {
                            secondNumber = (int)ConditionSet.RegisterPath(buffer, 0, len);
                        }
                        numberCount++;
                        continue;

                    case SymbolStream.containerSet:
                        // containerSet is valid only right after exactly two pending numbers; for
                        // example, tokens 12 0 containerSet become a reference to object 12,
                        // generation 0.
                        if (numberCount != 2)
                        {
                            return null;
                        }
                        array.Add(new PDFCosIndirectReference(firstNumber, secondNumber));
                        numberCount = 0;
                        continue;

                    // Nested arrays and dictionaries recurse with the same buffer and numbers, and
                    // a failure anywhere inside aborts the whole array.
                    case SymbolStream.timerInitialized:
                        {
                            PDFCosArray subArray = this.RebuildControl(buffer, objectNumber, generationNumber);
                            if (subArray == null)
                            {
                                return null;
                            }
                            array.Add(subArray);
                            continue;
                        }
                    case SymbolStream.dataHandle:
                        {
                            PDFCosDictionary dictionary = this.ReduceWindow(buffer, objectNumber, generationNumber);
                            if (dictionary == null)
                            {
                                return null;
                            }
                            array.Add(dictionary);
                            continue;
                        }
                    case SymbolStream.lastUri:
                        // Name tokens are prefixed with the string from
                        // StubEventArgs.EnableReference(177) before lookup through PDFNames.
                        array.Add(PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + 
                                TextFileInvoker.OpenPane.HideMenu(buffer, 0, len)));
                        continue;

                    case SymbolStream.firstWrapper:
                        array.Add(new PDFCosNumber(ConditionSet.RegisterPath(buffer, 0, len)));
                        continue;

                    case SymbolStream.filterLength:
                        {
                            // The token bytes are copied because the lexer will reuse buffer for
                            // the next token. A null result from the handler becomes an empty byte
                            // array, so the element is still added.
                            byte[] destinationArray = new byte[len];
                            Array.Copy(buffer, destinationArray, len);
                            destinationArray = this.securityHandler.UncheckBuilder(destinationArray, (int)objectNumber, generationNumber);
                            if (destinationArray == null)
                            {
                                destinationArray = new byte[0];
                            }
                            PDFCosString item = new PDFCosString(ConditionSet.EnableReference(destinationArray, 0, destinationArray.Length));
                            item.BinaryValue = destinationArray;
                            array.Add(item);
                            continue;
                        }
                    case SymbolStream.reasonInstance:
                        array.Add(new PDFCosBoolean(true));
                        continue;

                    case SymbolStream.messageToken:
                        array.Add(new PDFCosBoolean(false));
                        continue;

                    case SymbolStream.address:
                        array.Add(PDFCosNull.CopyAssembly);
                        continue;

                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// Wraps AllocateBuilder's entries in a PDFCosDictionary, passing its result straight to
        /// the constructor.
        /// </summary>
        internal PDFCosDictionary ReduceWindow(byte[] buffer, long objectNumber, int generationNumber)
        {
            return new PDFCosDictionary(this.AllocateBuilder(buffer, objectNumber, generationNumber));
        }
        /// <summary>
        /// Reads key/value pairs until generatorEnabled, or until a two-byte firstNode token equal
        /// to 0x49 0x44, and returns null for any other unexpected token.
        /// </summary>
        internal Dictionary<PDFCosName, PDFCosObject> AllocateBuilder(byte[] buffer, long objectNumber, int generationNumber)
        {
            SymbolStream tokenType;
            string keyName = null;
            PDFCosObject value;
            int len;
            long referenceNumber;
            long referenceGeneration;
            // Set when a number value was followed by a token that was already read and must now
            // be handled as the next key or terminator, without another lexer call.
            bool reprocess = true;
            Dictionary<PDFCosName, PDFCosObject> dictionary = new Dictionary<PDFCosName, PDFCosObject>();
            while (true)
            {
                len = this.lexer.BuildImage(buffer, out tokenType);
                if (len < 0)
                {
                    return null;
                }
                reprocess = true;
                while (reprocess)
                {
                    reprocess = false;
                    if (tokenType == SymbolStream.generatorEnabled)
                    {
                        return dictionary;
                    }
                    // The dictionary is returned here without consuming anything after this token.
                    if (((tokenType == SymbolStream.firstNode) && (len == 2)) && ((buffer[0] == 0x49) && (buffer[1] == 0x44)))
                    {
                        return dictionary;
                    }
                    // Every entry has to start with a name token; anything else ends the parse
                    // with null.
                    if (tokenType != SymbolStream.lastUri)
                    {
                        return null;
                    }
                    // The key is decoded before the lexer reads the value, because that read
                    // overwrites buffer.
                    keyName = TextFileInvoker.OpenPane.HideMenu(buffer, 0, len);
                    len = this.lexer.BuildImage(buffer, out tokenType);
                    if (len < 0)
                    {
                        return null;
                    }
                    switch (tokenType)
                    {
                        case SymbolStream.timerInitialized:
                            value = this.RebuildControl(buffer, objectNumber, generationNumber);
                            if (value == null)
                            {
                                return null;
                            }
                            break;

                        case SymbolStream.dataHandle:
                            value = this.ReduceWindow(buffer, objectNumber, generationNumber);
                            if (value == null)
                            {
                                return null;
                            }
                            break;

                        case SymbolStream.lastUri:
                            value = PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + TextFileInvoker.OpenPane.HideMenu(buffer, 0, len));
                            break;

                        case SymbolStream.firstWrapper:
                            value = new PDFCosNumber(ConditionSet.RegisterPath(buffer, 0, len));
                            break;

                        case SymbolStream.filterLength:
                            {
                                byte[] destinationArray = new byte[len];
                                Array.Copy(buffer, destinationArray, len);
                                destinationArray = this.securityHandler.UncheckBuilder(destinationArray, (int)objectNumber, generationNumber);
                                if (destinationArray != null)
                                {
                                    value = new PDFCosString(ConditionSet.EnableReference(destinationArray, 0, destinationArray.Length));
                                    ((PDFCosString)value).BinaryValue = destinationArray;
                                }
                                else
                                {
                                    value = new PDFCosString();
                                }
                                break;
                            }
                        case SymbolStream.reasonInstance:
                            value = new PDFCosBoolean(true);
                            break;

                        case SymbolStream.messageToken:
                            value = new PDFCosBoolean(false);
                            break;

                        case SymbolStream.address:
                            value = PDFCosNull.CopyAssembly;
                            break;

                        // A number may be a plain value or the start of an indirect reference, so
                        // the next token is read ahead to decide.
                        case SymbolStream.cancelToken:
                            {
                                referenceNumber = (long)ConditionSet.RegisterPath(buffer, 0, len);
                                len = this.lexer.BuildImage(buffer, out tokenType);
                                if (len < 0)
                                {
                                    return null;
                                }
                                if ((tokenType == SymbolStream.generatorEnabled) || (tokenType == SymbolStream.lastUri) ||
                                    ((tokenType == SymbolStream.firstNode) && (len == 2) && (buffer[0] == 0x49) && (buffer[1] == 0x44)))
                                {
                                    // The number is stored under the current key, and continue
                                    // re-runs the inner loop on the lookahead token, which is then
                                    // treated as the next key or the terminator.
                                    PDFCosName numberKey = PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + keyName);
                                    dictionary[numberKey] = new PDFCosNumber((double)referenceNumber);
                                    reprocess = true;
                                    continue;
                                }
                                if (tokenType == SymbolStream.cancelToken)
                                {
                                    referenceGeneration = (long)ConditionSet.RegisterPath(buffer, 0, len);
                                    len = this.lexer.BuildImage(buffer, out tokenType);
                                    if (len < 0)
                                    {
                                        return null;
                                    }
                                    // Only number number containerSet forms a reference; any other
                                    // third token falls through to the null return.
                                    if (tokenType == SymbolStream.containerSet)
                                    {
                                        value = new PDFCosIndirectReference((int)referenceNumber, (int)referenceGeneration);
                                        break;
                                    }
                                }
                                return null;
                            }
                        default:
                            return null;
                    }
                    // Entries with an empty key name are dropped, and a repeated key overwrites
                    // the earlier value.
                    if (keyName != null)
                    {
                        if (keyName.Length > 0)
                        {
                            PDFCosName key = PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + keyName);
                            dictionary[key] = value;
                        }
                    }
                    keyName = null;
                    value = null;
                }
            }
        }
        /// <summary>
        /// Parses one object with no object header. Nested arrays and dictionaries use object and
        /// generation 0, and a top-level string's bytes are not passed through the security
        /// handler.
        /// </summary>
        internal PDFCosObject HideMenu(byte[] buffer, int objectNumber)
        {
            PDFCosObject result;
            SymbolStream tokenType;
            int len = this.lexer.BuildImage(buffer, out tokenType);
            if (len < 0)
            {
                return null;
            }
            switch (tokenType)
            {
                case SymbolStream.timerInitialized:
                    result = this.RebuildControl(buffer, 0L, 0);
                    if (result == null)
                    {
                        return null;
                    }
                    break;

                case SymbolStream.dataHandle:
                    {
                        Dictionary<PDFCosName, PDFCosObject> dictionary = this.AllocateBuilder(buffer, 0L, 0);
                        if (dictionary == null)
                        {
                            return null;
                        }
                        // The dictionary is wrapped in a container tagged with the caller's
                        // objectNumber.
                        result = new PDFCosDictionaryContainer(dictionary);
                        ((PDFCosDictionaryContainer)result).SearchView = objectNumber;
                        ((PDFCosDictionaryContainer)result).OriginalObjectNumber = objectNumber;
                        break;
                    }
                case SymbolStream.lastUri:
                    result = PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + TextFileInvoker.OpenPane.HideMenu(buffer, 0, len));
                    break;

                // Unlike the other parsers, a number here is never checked for a following
                // reference.
                case SymbolStream.cancelToken:
                case SymbolStream.firstWrapper:
                    result = new PDFCosNumber(ConditionSet.RegisterPath(buffer, 0, len));
                    break;

                case SymbolStream.filterLength:
                    result = new PDFCosString(ConditionSet.EnableReference(buffer, 0, len));
                    break;

                case SymbolStream.reasonInstance:
                    result = new PDFCosBoolean(true);
                    break;

                case SymbolStream.messageToken:
                    result = new PDFCosBoolean(false);
                    break;

                case SymbolStream.address:
                    // A new PDFCosNull instance is returned here, not the shared
                    // PDFCosNull.CopyAssembly.
                    result = new PDFCosNull();
                    break;

                default:
                    return null;
            }
            return result;
        }
        /// <summary>
        /// Parses a complete numbered object: a cancelToken number, a second cancelToken number, a
        /// pathList token, then one value. A dictionary value followed by activeData becomes a
        /// stream container; when readStream is false the body is not read and only its start
        /// position is kept.
        /// </summary>
        internal PDFCosObject BuildImage(byte[] buffer, bool readStream = true)
        {
            PDFCosObject result = null;
            long firstN = 0L;
            int no = 0;
            long streamStart = 0L;
            SymbolStream tokenType;
            int len;
            int number;
            PDFBlockStream blockStream = null;
            len = this.lexer.BuildImage(buffer, out tokenType);
            if (len < 0)
            {
                return null;
            }
            if (tokenType != SymbolStream.cancelToken)
            {
                return null;
            }
            // The object number is truncated to int before being widened to long.
            firstN = (int)ConditionSet.RegisterPath(buffer, 0, len);
            len = this.lexer.BuildImage(buffer, out tokenType);
            if (len < 0)
            {
                return null;
            }
            if (tokenType != SymbolStream.cancelToken)
            {
                return null;
            }
            no = (int)ConditionSet.RegisterPath(buffer, 0, len);
            len = this.lexer.BuildImage(buffer, out tokenType);
            if (len < 0)
            {
                return null;
            }
            if (tokenType != SymbolStream.pathList)
            {
                return null;
            }
            len = this.lexer.BuildImage(buffer, out tokenType);
            if (len < 0)
            {
                return null;
            }
            // True when parsing the value already read the token that follows it, so no further
            // read is needed.
            bool tokenRead = false;
            switch (tokenType)
            {
                case SymbolStream.timerInitialized:
                    result = this.RebuildControl(buffer, firstN, no);
                    if (result == null)
                    {
                        return null;
                    }
                    break;

                case SymbolStream.dataHandle:
                    result = this.ReduceWindow(buffer, firstN, no);
                    if (result == null)
                    {
                        return null;
                    }
                    break;

                case SymbolStream.lastUri:
                    result = PDFNames.GetMatchingName(StubEventArgs.EnableReference(177) + TextFileInvoker.OpenPane.HideMenu(buffer, 0, len));
                    break;

                case SymbolStream.firstWrapper:
                    result = new PDFCosNumber(ConditionSet.RegisterPath(buffer, 0, len));
                    break;

                case SymbolStream.filterLength:
                    {
                        byte[] destinationArray = new byte[len];
                        Array.Copy(buffer, destinationArray, len);
                        destinationArray = this.securityHandler.UncheckBuilder(destinationArray, (int)firstN, no);
                        if (destinationArray != null)
                        {
                            result = new PDFCosString(ConditionSet.EnableReference(destinationArray, 0, destinationArray.Length));
                            ((PDFCosString)result).BinaryValue = destinationArray;
                        }
                        else
                        {
                            result = PDFCosNull.CopyAssembly;
                        }
                        break;
                    }
                case SymbolStream.reasonInstance:
                    result = new PDFCosBoolean(true);
                    break;

                case SymbolStream.messageToken:
                    result = new PDFCosBoolean(false);
                    break;

                case SymbolStream.address:
                    result = PDFCosNull.CopyAssembly;
                    break;

                // A number value needs one token of lookahead: activeData or childData means it
                // was a plain number, while number number containerSet means it was an indirect
                // reference.
                case SymbolStream.cancelToken:
                    number = (int)ConditionSet.RegisterPath(buffer, 0, len);
                    len = this.lexer.BuildImage(buffer, out tokenType);
                    if (len < 0)
                    {
                        return null;
                    }
                    if ((tokenType != SymbolStream.activeData) && (tokenType != SymbolStream.childData))
                    {
                        if (tokenType == SymbolStream.cancelToken)
                        {
                            int generation = (int)ConditionSet.RegisterPath(buffer, 0, len);
                            len = this.lexer.BuildImage(buffer, out tokenType);
                            if (len < 0)
                            {
                                return null;
                            }
                            if (tokenType == SymbolStream.containerSet)
                            {
                                result = new PDFCosIndirectReference(number, generation);
                                break;
                            }
                        }
                        return null;
                    }
                    result = new PDFCosNumber((double)number);
                    tokenRead = true;
                    break;

                // A childData token in value position gives a null object, and that same token is
                // then treated as the following token.
                case SymbolStream.childData:
                    result = PDFCosNull.CopyAssembly;
                    tokenRead = true;
                    break;

                default:
                    return null;
            }
            // Dictionaries, arrays and other values do not read past themselves, so the following
            // token is read here.
            if (!tokenRead)
            {
                len = this.lexer.BuildImage(buffer, out tokenType);
                if (len < 0)
                {
                    return null;
                }
            }
            // The activeData branch casts result to PDFCosDictionary, so it requires the value to
            // be a dictionary.
            if (tokenType == SymbolStream.activeData)
            {
                // Skips ASCII spaces (32), then consumes the first other byte; if that byte is a
                // carriage return (13) and a line feed (10) follows, the line feed is consumed
                // too. For "  \r\n" the body starts right after the \n.
                int ch = this.stream.ReadByte();
                while (ch == 32)
                {
                    ch = this.stream.ReadByte();
                }
                if (ch == 13)
                {
                    ch = this.stream.Peek();
                    if (ch == 10)
                    {
                        ch = this.stream.ReadByte();
                    }
                }
                streamStart = this.stream.Position;
                // The body length comes from the dictionary entry named by
                // StubEventArgs.EnableReference(406157); a negative result leaves blockStream
                // null.
                int streamLength = ((PDFCosDictionary)result).CloneOptions(StubEventArgs.EnableReference(406157), -1);
                if ((streamLength >= 0) && readStream)
                {
                    blockStream = this.ReplaceComponent(streamLength, (int)firstN, no, securityHandler, buffer);
                }
            }
            else if (tokenType == SymbolStream.childData)
            {
                streamStart = 0L;
            }
            else
            {
                streamStart = 0L;
            }
            // Only dictionary results are converted to containers; other values are returned as
            // parsed.
            if (result.Type == PDFCosObjectType.Dictionary)
            {
                PDFCosDictionaryContainer container = null;
                // A zero streamStart means no body position was recorded, so a plain container is
                // built instead of a stream.
                if (streamStart > 0L)
                {
                    container = ((PDFCosDictionary)result).ChangeFile();
                    ((PDFCosStream)container).InternalStream = blockStream;
                    ((PDFCosStream)container).JoinSolution = streamStart;
                    ((PDFCosStream)container).CleanDisk = !readStream;
                }
                else
                {
                    container = ((PDFCosDictionary)result).ProcessTextFile();
                }
                // The container records the object number twice and the generation in
                // EnableConfig.
                container.SearchView = firstN;
                container.OriginalObjectNumber = firstN;
                container.EnableConfig = no;
                result = container;
            }
            return result;
        }
        /// <summary>
        /// Copies length bytes from the source stream into a PDFBlockStream, using buffer as
        /// scratch space, so any lexer token left in buffer is overwritten.
        /// </summary>
        internal PDFBlockStream ReplaceComponent(int length, int objectNumber, int generationNumber, PDFSecurityHandler handler, byte[] buffer)
        {
            int chunkLength = 0;
            int bytesRead = 0;
            PDFBlockStream blockStream = new PDFBlockStream();
            do
            {
                // Each read is capped at buffer.Length; for length 10000 and a 4096-byte buffer
                // the chunks are 4096, 4096 and 1808.
                chunkLength = (buffer.Length < length) ? buffer.Length : length;
                bytesRead = this.stream.Read(buffer, 0, chunkLength);
                blockStream.Write(buffer, 0, bytesRead);
                // The loop also stops after a short read, so a truncated source yields fewer than
                // length bytes rather than an error.
                length -= bytesRead;
            }
            while ((length > 0) && (chunkLength == bytesRead));
            // The block stream is rewound so the handler reads it from the start.
            blockStream.Position = (long)0;
            // The `as` cast gives null when the handler returns something other than a
            // PDFBlockStream.
            blockStream = handler.UncheckBuilder(blockStream, objectNumber, generationNumber) as PDFBlockStream;
            return blockStream;
        }
    }
}
