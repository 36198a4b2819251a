/*
 * Turns a token stream into value objects. DisableVector reads an object header (two integers and
 * a keyword), then one value, then an optional block of raw data through FindStore. GenerateLine
 * builds sequences and ResolveControl builds keyed tables; they call each other recursively for
 * nesting, and AddPage parses a single bare value. All of them pull tokens from the MemoryContext
 * lexer, which writes each token's bytes into the caller's pContent buffer, so a token must be
 * converted or copied before the next read. String tokens and raw data go through the LineInvoker
 * held in m_decryptor, together with the object number and generation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ClientType
    {
        /// <summary>
        /// Source of raw bytes. DisableVector and FindStore read it directly with ReadByte, Peek
        /// and Read, alongside the lexer that the constructor builds over this same instance.
        /// </summary>
        private DockingPaneLayout m_dataStream;
        private MemoryContext m_lexer;
        /// <summary>
        /// Starts as an EditorOptions and can be replaced through AllocateMenu. Each string token
        /// and each block of raw data is passed through it with the object number and generation.
        /// </summary>
        private LineInvoker m_decryptor;
        internal ClientType(DockingPaneLayout stream)
        {
            m_dataStream = stream;
            // The lexer wraps the same stream object, so token reads and the raw reads in this
            // class work on one source.
            m_lexer = new MemoryContext(stream);
            m_decryptor = new EditorOptions();
        }

        internal DockingPaneLayout DetachSolution
        {
            get
            {
                return m_dataStream;
            }
        }

        internal MemoryContext AllocateStub
        {
            get
            {
                return m_lexer;
            }
        }

        /// <summary>
        /// The field is read each time a string or data block is handled, so a replacement applies
        /// only to tokens parsed after the assignment.
        /// </summary>
        internal LineInvoker AllocateMenu
        {
            get
            {
                return m_decryptor;
            }
            set
            {
                m_decryptor = value;
            }
        }

        /// <summary>
        /// Reads tokens until the sequence-closing kind and collects each element into an
        /// AspectFactory. It returns null as soon as any token is unreadable, disallowed or a
        /// nested parse fails, so one bad element discards the whole sequence.
        /// </summary>
        internal AspectFactory GenerateLine(byte[] pContent, long objectNumber, int generation)
        {
            // Up to two integers are held back here, with their count in pendingNumbers, because a
            // pair of integers followed by a reference token becomes a MenuService rather than two
            // plain numbers.
            int firstNumber = FileStream.ProcessOutline(1576276);
            int secondNumber = FileStream.ProcessOutline(1576280);
            int pendingNumbers = FileStream.ProcessOutline(1576284);
            StreamLoader state;
            int tokenLength;
            AspectFactory ret = new AspectFactory();

            while (true)
            {
                // The lexer returns the token length and writes the token bytes into pContent; a
                // length below the threshold means the read failed.
                tokenLength = m_lexer.DisableVector(pContent, out state);
                if (tokenLength < FileStream.ProcessOutline(1576288))
                {
                    return null;
                }

                // Depending on the new token's kind, the held integers are first emitted in order
                // as SelectionService numbers and the count is reset, because that kind cannot
                // complete a reference.
                bool flushNumbers = (int)state == 0
                    ? FileStream.ProcessOutline(1576300) != 0
                    : ((int)state == FileStream.ProcessOutline(1576292) ? 1 : 0) == FileStream.ProcessOutline(1576296);
                if (flushNumbers)
                {
                    if (pendingNumbers > FileStream.ProcessOutline(1576304))
                    {
                        ret.DisableQueue(new SelectionService((double)firstNumber));
                    }
                    if (pendingNumbers > FileStream.ProcessOutline(1576308))
                    {
                        ret.DisableQueue(new SelectionService((double)secondNumber));
                    }
                    pendingNumbers = FileStream.ProcessOutline(1576312);
                }

                // Emits the oldest held integer and moves the second into the first slot, so the
                // held window slides forward without dropping a number.
                bool shiftNumber = (int)state != 0
                    ? FileStream.ProcessOutline(1576320) != 0
                    : pendingNumbers == FileStream.ProcessOutline(1576316);
                if (shiftNumber)
                {
                    ret.DisableQueue(new SelectionService((double)firstNumber));
                    firstNumber = secondNumber;
                    pendingNumbers -= FileStream.ProcessOutline(1576324);
                }

                switch (state)
                {
                    // An integer token is converted and stored in the slot that the current count
                    // selects, then the count grows.
                    case StreamLoader.wrapperSet:
                        if (pendingNumbers == FileStream.ProcessOutline(1576336))
                        {
                            firstNumber = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576340), tokenLength);
                        }
                        if (pendingNumbers == FileStream.ProcessOutline(1576344))
                        {
                            secondNumber = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576348), tokenLength);
                        }
                        pendingNumbers += FileStream.ProcessOutline(1576352);
                        break;

                    // A reference token needs the count to hold the expected value. Otherwise the
                    // sequence fails rather than building a reference from missing numbers.
                    case StreamLoader.childCaption:
                        if ((pendingNumbers == FileStream.ProcessOutline(1576356) ? 1 : 0) == FileStream.ProcessOutline(1576360))
                        {
                            return null;
                        }
                        // The two held integers become the reference's object number and
                        // generation, and the held count is reset.
                        ret.DisableQueue(new MenuService(firstNumber, secondNumber));
                        pendingNumbers = FileStream.ProcessOutline(1576364);
                        break;

                    case StreamLoader.colorInitialized:
                        ret.DisableQueue(new SelectionService(MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576372), tokenLength)));
                        break;

                    case StreamLoader.idInstance:
                        ret.DisableQueue(new ActivityOptions(FileStream.ProcessOutline(1576384) != 0));
                        break;

                    case StreamLoader.currentCategory:
                        ret.DisableQueue(new ActivityOptions(FileStream.ProcessOutline(1576388) != 0));
                        break;

                    // Uses the shared ResolveBookmark instance instead of creating a new object.
                    case StreamLoader.managerID:
                        ret.DisableQueue(ProcessFactory.ResolveBookmark);
                        break;

                    // These token kinds are not valid inside a sequence, so parsing stops with
                    // null.
                    case StreamLoader.containerHandle:
                    case StreamLoader.outputInitialized:
                    case StreamLoader.rootName:
                        return null;

                    default:
                        // Other kinds are chosen by their offset from a base value. Offset 0 opens
                        // a nested table, 2 a nested sequence, 3 closes this one, 6 is a name and
                        // 7 is a string.
                        switch ((int)state - FileStream.ProcessOutline(1576328))
                        {
                            case 0:
                                // The nested parse uses the same lexer, so it consumes tokens up
                                // to its own closing token before this loop continues.
                                MethodStack dictionary = ReplaceFunction(pContent, objectNumber, generation);
                                if (dictionary == null)
                                {
                                    return null;
                                }
                                ret.DisableQueue(dictionary);
                                break;

                            case 2:
                                AspectFactory array = GenerateLine(pContent, objectNumber, generation);
                                if (array == null)
                                {
                                    return null;
                                }
                                ret.DisableQueue(array);
                                break;

                            case 3:
                                // This is the only exit that returns a result; EditProcess is set
                                // on the finished collection.
                                ret.EditProcess = FileStream.ProcessOutline(1576332) != 0;
                                return ret;

                            case 6:
                                // The name text is prefixed with the string from
                                // DeploymentProvider.FindCondition(2002) and converted by
                                // ActivitySite.RemoveToolbox. The same conversion is used for
                                // table keys.
                                ret.DisableQueue(ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), ActivityToken.SaveClient.OrderClient(pContent, FileStream.ProcessOutline(1576368), tokenLength))));
                                break;

                            case 7:
                                // The token is copied out of pContent because the next lexer read
                                // overwrites that buffer. The object number is narrowed to int for
                                // the decryptor.
                                byte[] content = new byte[tokenLength];
                                Array.Copy(pContent, content, tokenLength);
                                content = this.m_decryptor.AttachWindow(content, (int)objectNumber, generation);
                                if (content == null)
                                {
                                    // When the decryptor returns null, a new zero-filled buffer of
                                    // fixed length is used, so the sequence still gets a string
                                    // element.
                                    content = new byte[FileStream.ProcessOutline(1576376)];
                                }
                                QueueDictionary text = new QueueDictionary(MethodLayout.AllocateStub(content, FileStream.ProcessOutline(1576380), content.Length));
                                // The decrypted bytes are kept next to the converted text.
                                text.FindAssembly = content;
                                ret.DisableQueue(text);
                                break;

                            default:
                                return null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps the parsed entries in a MethodStack; a failed table parse propagates as null.
        /// </summary>
        internal MethodStack ReplaceFunction(byte[] pContent, long objectNumber, int generation)
        {
            Dictionary<ConditionCollection, ServerCollection> entries = ResolveControl(pContent, objectNumber, generation);
            if (entries == null)
            {
                return null;
            }
            return new MethodStack(entries);
        }

        /// <summary>
        /// Reads key/value pairs up to the table-closing token. It returns null on any malformed or
        /// disallowed token, so the caller never receives a partly filled table.
        /// </summary>
        internal Dictionary<ConditionCollection, ServerCollection> ResolveControl(byte[] pContent, long objectNumber, int generation)
        {
            StreamLoader state = default(StreamLoader);
            string key = null;
            ServerCollection value = null;
            int tokenLength = 0;
            // Set when a token is already sitting in state, tokenLength and pContent and must be
            // handled as the next key without a new read. This happens after the number lookahead
            // below.
            bool tokenRead = false;
            Dictionary<ConditionCollection, ServerCollection> ret = new Dictionary<ConditionCollection, ServerCollection>();

            while (true)
            {
                if (!tokenRead)
                {
                    tokenLength = m_lexer.DisableVector(pContent, out state);
                    if (tokenLength < FileStream.ProcessOutline(1576400))
                    {
                        return null;
                    }
                    // Marks the token as read and restarts the loop, so the key checks below run
                    // on it.
                    tokenRead = FileStream.ProcessOutline(1576404) != 0;
                    continue;
                }

                // Cleared so the following iteration reads a fresh token unless a lookahead sets
                // the flag again.
                tokenRead = FileStream.ProcessOutline(1576408) != 0;
                if ((int)state == FileStream.ProcessOutline(1576412))
                {
                    return ret;
                }

                // Besides the closing kind, a token of one particular kind, length and byte
                // content also ends the table.
                bool endOfDictionary = !((int)state == FileStream.ProcessOutline(1576416) && tokenLength == FileStream.ProcessOutline(1576420) && pContent[FileStream.ProcessOutline(1576424)] == FileStream.ProcessOutline(1576428))
                    ? FileStream.ProcessOutline(1576440) != 0
                    : pContent[FileStream.ProcessOutline(1576432)] == FileStream.ProcessOutline(1576436);
                if (endOfDictionary)
                {
                    return ret;
                }

                // Any token that is not of the key kind makes the whole table invalid.
                if (((int)state == FileStream.ProcessOutline(1576444) ? 1 : 0) == FileStream.ProcessOutline(1576448))
                {
                    return null;
                }

                // The key text is taken now because the value read on the next line overwrites
                // pContent.
                key = ActivityToken.SaveClient.OrderClient(pContent, FileStream.ProcessOutline(1576452), tokenLength);
                tokenLength = m_lexer.DisableVector(pContent, out state);
                if (tokenLength < FileStream.ProcessOutline(1576456))
                {
                    return null;
                }

                if ((int)state <= FileStream.ProcessOutline(1576460))
                {
                    switch (state)
                    {
                        case StreamLoader.wrapperSet:
                            // An integer may be the first part of a reference, so one more token
                            // is read ahead to decide.
                            long number = (long)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576500), tokenLength);
                            tokenLength = m_lexer.DisableVector(pContent, out state);
                            if (tokenLength < FileStream.ProcessOutline(1576504))
                            {
                                return null;
                            }

                            // True when the look-ahead token shows the integer stands alone,
                            // either by its kind or by its particular length and byte content.
                            bool singleNumber = !((int)state != FileStream.ProcessOutline(1576508) && (int)state != FileStream.ProcessOutline(1576512))
                                ? FileStream.ProcessOutline(1576544) != 0
                                : !((int)state == FileStream.ProcessOutline(1576516) && tokenLength == FileStream.ProcessOutline(1576520) && pContent[FileStream.ProcessOutline(1576524)] == FileStream.ProcessOutline(1576528))
                                    ? FileStream.ProcessOutline(1576540) != 0
                                    : pContent[FileStream.ProcessOutline(1576532)] == FileStream.ProcessOutline(1576536);
                            if (singleNumber)
                            {
                                // The number is stored under the key, and tokenRead is set so the
                                // token already read ahead is treated as the next key. The
                                // continue skips the reset at the loop's end.
                                ret[ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), key))] = new SelectionService((double)number);
                                tokenRead = FileStream.ProcessOutline(1576548) != 0;
                                continue;
                            }

                            // Otherwise the look-ahead must be a second integer (the generation),
                            // followed by the reference keyword. Any other sequence fails.
                            if ((int)state != FileStream.ProcessOutline(1576552))
                            {
                                return null;
                            }
                            long generationNumber = (long)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576556), tokenLength);
                            tokenLength = m_lexer.DisableVector(pContent, out state);
                            if (tokenLength < FileStream.ProcessOutline(1576560))
                            {
                                return null;
                            }
                            if ((int)state != FileStream.ProcessOutline(1576564))
                            {
                                return null;
                            }
                            // Both longs are narrowed to int for the reference.
                            value = new MenuService((int)number, (int)generationNumber);
                            break;

                        case StreamLoader.colorInitialized:
                            value = new SelectionService(MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576484), tokenLength));
                            break;

                        case StreamLoader.idInstance:
                            value = new ActivityOptions(FileStream.ProcessOutline(1576492) != 0);
                            break;

                        case StreamLoader.currentCategory:
                            value = new ActivityOptions(FileStream.ProcessOutline(1576496) != 0);
                            break;

                        case StreamLoader.managerID:
                            value = ProcessFactory.ResolveBookmark;
                            break;

                        case StreamLoader.childCaption:
                        case StreamLoader.containerHandle:
                        case StreamLoader.outputInitialized:
                        case StreamLoader.rootName:
                            return null;

                        default:
                            if ((int)state != FileStream.ProcessOutline(1576464))
                            {
                                return null;
                            }
                            // A nested table is parsed recursively with the same object number and
                            // generation.
                            value = ReplaceFunction(pContent, objectNumber, generation);
                            if (value == null)
                            {
                                return null;
                            }
                            break;
                    }
                }
                else if ((int)state == FileStream.ProcessOutline(1576468))
                {
                    value = GenerateLine(pContent, objectNumber, generation);
                    if (value == null)
                    {
                        return null;
                    }
                }
                else if ((int)state == FileStream.ProcessOutline(1576472))
                {
                    // Name values get the same prefix and conversion as keys.
                    value = ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), ActivityToken.SaveClient.OrderClient(pContent, FileStream.ProcessOutline(1576480), tokenLength)));
                }
                else if ((int)state == FileStream.ProcessOutline(1576476))
                {
                    byte[] content = new byte[tokenLength];
                    Array.Copy(pContent, content, tokenLength);
                    // Unlike GenerateLine, a null result from the decryptor stores an empty
                    // QueueDictionary.
                    content = this.m_decryptor.AttachWindow(content, (int)objectNumber, generation);
                    if (content != null)
                    {
                        QueueDictionary text = new QueueDictionary(MethodLayout.AllocateStub(content, FileStream.ProcessOutline(1576488), content.Length));
                        text.FindAssembly = content;
                        value = text;
                    }
                    else
                    {
                        value = new QueueDictionary();
                    }
                }
                else
                {
                    return null;
                }

                if (key != null)
                {
                    // Indexer assignment overwrites, so if a key appears twice the later value
                    // wins.
                    ret[ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), key))] = value;
                }
                key = null;
                value = null;
            }
        }

        /// <summary>
        /// Parses one value with no object header and no decryption. Integers and reals alike
        /// become numbers, because there is no reference lookahead. A nested table is returned as a
        /// StoreInfo labelled with objectNumber.
        /// </summary>
        internal ServerCollection AddPage(byte[] pContent, int objectNumber)
        {
            StreamLoader state;
            ServerCollection ret = null;
            int tokenLength = m_lexer.DisableVector(pContent, out state);
            if (tokenLength < FileStream.ProcessOutline(1576572))
            {
                return null;
            }

            if ((int)state <= FileStream.ProcessOutline(1576576))
            {
                switch (state)
                {
                    case StreamLoader.wrapperSet:
                    case StreamLoader.colorInitialized:
                        ret = new SelectionService(MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576616), tokenLength));
                        break;

                    case StreamLoader.idInstance:
                        ret = new ActivityOptions(FileStream.ProcessOutline(1576632) != 0);
                        break;

                    case StreamLoader.currentCategory:
                        ret = new ActivityOptions(FileStream.ProcessOutline(1576636) != 0);
                        break;

                    case StreamLoader.managerID:
                        // Creates a new ProcessFactory on each call, where the other parsers reuse
                        // ResolveBookmark.
                        ret = new ProcessFactory();
                        break;

                    case StreamLoader.childCaption:
                    case StreamLoader.containerHandle:
                    case StreamLoader.outputInitialized:
                    case StreamLoader.rootName:
                        return null;

                    default:
                        if ((int)state != FileStream.ProcessOutline(1576580))
                        {
                            return null;
                        }
                        // Nested tables and sequences here get fixed object and generation numbers
                        // from ProcessOutline rather than the objectNumber argument.
                        Dictionary<ConditionCollection, ServerCollection> entries = ResolveControl(pContent, FileStream.ProcessOutline(1576604), FileStream.ProcessOutline(1576608));
                        if (entries == null)
                        {
                            return null;
                        }
                        StoreInfo info = new StoreInfo(entries);
                        // Both labels take objectNumber; no generation is set on this path.
                        info.InsertActivity = objectNumber;
                        info.SearchDockingPane = objectNumber;
                        ret = info;
                        break;
                }
            }
            else if ((int)state == FileStream.ProcessOutline(1576584))
            {
                ret = GenerateLine(pContent, FileStream.ProcessOutline(1576596), FileStream.ProcessOutline(1576600));
                if (ret == null)
                {
                    return null;
                }
            }
            else if ((int)state == FileStream.ProcessOutline(1576588))
            {
                ret = ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), ActivityToken.SaveClient.OrderClient(pContent, FileStream.ProcessOutline(1576612), tokenLength)));
            }
            else if ((int)state == FileStream.ProcessOutline(1576592))
            {
                byte[] content = new byte[tokenLength];
                // The string bytes are copied without passing through the decryptor. The text is
                // built straight from pContent, which still holds this token because no read has
                // happened since.
                Buffer.BlockCopy(pContent, FileStream.ProcessOutline(1576620), content, FileStream.ProcessOutline(1576624), tokenLength);
                QueueDictionary text = new QueueDictionary(MethodLayout.AllocateStub(pContent, FileStream.ProcessOutline(1576628), tokenLength));
                text.FindAssembly = content;
                ret = text;
            }
            else
            {
                return null;
            }

            return ret;
        }

        /// <summary>
        /// Parses one object: an integer object number, an integer generation and a keyword, then a
        /// value, then a trailing token that may introduce raw data. Tables of a certain
        /// EnableMemory kind are turned into StoreInfo objects labelled with the object number and
        /// generation.
        /// </summary>
        internal ServerCollection DisableVector(byte[] pContent, bool readStreamData = true, string objectContext = "")
        {
            ServerCollection ret = null;
            long objectNumber;
            int generation;
            long streamPosition;
            StreamLoader state;
            DiskContext streamData = null;

            int tokenLength = m_lexer.DisableVector(pContent, out state);
            if (tokenLength < FileStream.ProcessOutline(1576652))
            {
                return null;
            }
            // Casting to uint turns a negative kind into a huge value, so one comparison rejects
            // kinds both below zero and above the bound. For example, -1 becomes 4294967295.
            if ((uint)(int)state > (uint)FileStream.ProcessOutline(1576656))
            {
                return null;
            }
            // The value is narrowed to int before it is widened into objectNumber.
            objectNumber = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576660), tokenLength);

            tokenLength = m_lexer.DisableVector(pContent, out state);
            if (tokenLength < FileStream.ProcessOutline(1576664))
            {
                return null;
            }
            if ((uint)(int)state > (uint)FileStream.ProcessOutline(1576668))
            {
                return null;
            }
            generation = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576672), tokenLength);

            tokenLength = m_lexer.DisableVector(pContent, out state);
            if (tokenLength < FileStream.ProcessOutline(1576676))
            {
                return null;
            }
            // The third token must be the keyword kind; otherwise there is no object here.
            if (((int)state == FileStream.ProcessOutline(1576680) ? 1 : 0) == FileStream.ProcessOutline(1576684))
            {
                return null;
            }

            tokenLength = m_lexer.DisableVector(pContent, out state);
            if (tokenLength < FileStream.ProcessOutline(1576688))
            {
                return null;
            }

            // Records whether the token after the value has already been read by a lookahead. The
            // read after the switch happens only when it has not.
            bool tokenPending = FileStream.ProcessOutline(1576692) != 0;
            // objectContext changes which value kinds are accepted only when it equals the string
            // from DeploymentProvider.FindCondition(418921); for any other text a fixed result
            // applies.
            bool invalidToken = !(objectContext == DeploymentProvider.FindCondition(418921) && (int)state != FileStream.ProcessOutline(1576696))
                ? FileStream.ProcessOutline(1576704) != 0
                : (uint)(int)state > (uint)FileStream.ProcessOutline(1576700);
            if (invalidToken)
            {
                return null;
            }

            if ((int)state <= FileStream.ProcessOutline(1576708))
            {
                switch (state)
                {
                    case StreamLoader.wrapperSet:
                        int firstNumber = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576748), tokenLength);
                        tokenLength = m_lexer.DisableVector(pContent, out state);
                        if (tokenLength < FileStream.ProcessOutline(1576752))
                        {
                            return null;
                        }
                        // When the look-ahead shows a lone integer, it becomes a number and
                        // tokenPending marks the look-ahead as the trailing token.
                        if ((int)state == FileStream.ProcessOutline(1576756) ? FileStream.ProcessOutline(1576764) != 0 : (int)state == FileStream.ProcessOutline(1576760))
                        {
                            ret = new SelectionService((double)firstNumber);
                            tokenPending = FileStream.ProcessOutline(1576768) != 0;
                            break;
                        }
                        if ((int)state != FileStream.ProcessOutline(1576772))
                        {
                            return null;
                        }
                        int secondNumber = (int)MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576776), tokenLength);
                        tokenLength = m_lexer.DisableVector(pContent, out state);
                        if (tokenLength < FileStream.ProcessOutline(1576780))
                        {
                            return null;
                        }
                        if ((int)state != FileStream.ProcessOutline(1576784))
                        {
                            return null;
                        }
                        ret = new MenuService(firstNumber, secondNumber);
                        break;

                    case StreamLoader.colorInitialized:
                        ret = new SelectionService(MethodLayout.ReplaceFunction(pContent, FileStream.ProcessOutline(1576732), tokenLength));
                        break;

                    case StreamLoader.idInstance:
                        ret = new ActivityOptions(FileStream.ProcessOutline(1576740) != 0);
                        break;

                    case StreamLoader.currentCategory:
                        ret = new ActivityOptions(FileStream.ProcessOutline(1576744) != 0);
                        break;

                    case StreamLoader.managerID:
                        ret = ProcessFactory.ResolveBookmark;
                        break;

                    // This kind also yields ResolveBookmark, and its own token stays in state as
                    // the trailing token through tokenPending.
                    case StreamLoader.rootName:
                        ret = ProcessFactory.ResolveBookmark;
                        tokenPending = FileStream.ProcessOutline(1576788) != 0;
                        break;

                    case StreamLoader.childCaption:
                    case StreamLoader.containerHandle:
                    case StreamLoader.outputInitialized:
                        return null;

                    default:
                        if ((int)state != FileStream.ProcessOutline(1576712))
                        {
                            return null;
                        }
                        ret = ReplaceFunction(pContent, objectNumber, generation);
                        if (ret == null)
                        {
                            return null;
                        }
                        break;
                }
            }
            else if ((int)state == FileStream.ProcessOutline(1576716))
            {
                ret = GenerateLine(pContent, objectNumber, generation);
                if (ret == null)
                {
                    return null;
                }
            }
            else if ((int)state == FileStream.ProcessOutline(1576720))
            {
                ret = ActivitySite.RemoveToolbox(string.Concat(DeploymentProvider.FindCondition(2002), ActivityToken.SaveClient.OrderClient(pContent, FileStream.ProcessOutline(1576728), tokenLength)));
            }
            else if ((int)state == FileStream.ProcessOutline(1576724))
            {
                byte[] content = new byte[tokenLength];
                Array.Copy(pContent, content, tokenLength);
                content = this.m_decryptor.AttachWindow(content, (int)objectNumber, generation);
                if (content != null)
                {
                    QueueDictionary text = new QueueDictionary(MethodLayout.AllocateStub(content, FileStream.ProcessOutline(1576736), content.Length));
                    text.FindAssembly = content;
                    ret = text;
                }
                else
                {
                    // A string whose decryption returns null becomes ResolveBookmark here rather
                    // than an empty string.
                    ret = ProcessFactory.ResolveBookmark;
                }
            }
            else
            {
                return null;
            }

            // The trailing token is read only when no lookahead has already filled state.
            if ((tokenPending ? 1 : 0) == FileStream.ProcessOutline(1576792))
            {
                tokenLength = m_lexer.DisableVector(pContent, out state);
                if (tokenLength < FileStream.ProcessOutline(1576796))
                {
                    return null;
                }
            }

            // Bytes after the trailing token are read from m_dataStream directly. Bytes equal to
            // one value are skipped, and one more byte is consumed only when a particular byte is
            // followed by another particular one.
            if ((int)state == FileStream.ProcessOutline(1576800))
            {
                int nextByte = this.m_dataStream.ReadByte();
                while (nextByte == FileStream.ProcessOutline(1576804))
                {
                    nextByte = this.m_dataStream.ReadByte();
                }
                if (nextByte == FileStream.ProcessOutline(1576808))
                {
                    nextByte = this.m_dataStream.Peek();
                    if (nextByte == FileStream.ProcessOutline(1576812))
                    {
                        nextByte = this.m_dataStream.ReadByte();
                    }
                }
                // The data start is taken after those bytes are consumed, and it is recorded even
                // when the data itself is not read.
                streamPosition = this.m_dataStream.Position;
                // The length comes from the parsed value, read as a MethodStack, under the key
                // from DeploymentProvider.FindCondition(419102), with ProcessOutline(1576816) as
                // the fallback.
                int streamLength = (ret as MethodStack).PublishAddin(DeploymentProvider.FindCondition(419102), FileStream.ProcessOutline(1576816));
                // Data is read only when readStreamData is set and the length passes the check;
                // otherwise streamData stays null.
                if ((streamLength < FileStream.ProcessOutline(1576820) ? 1 : 0) == FileStream.ProcessOutline(1576824) & readStreamData)
                {
                    streamData = FindStore(streamLength, (int)objectNumber, generation, this.m_decryptor, pContent);
                }
            }
            else if ((int)state == FileStream.ProcessOutline(1576828))
            {
                // Without the data keyword, streamPosition gets a fixed value.
                streamPosition = FileStream.ProcessOutline(1576832);
            }
            else
            {
                streamPosition = FileStream.ProcessOutline(1576836);
            }

            // For values of this kind the table is replaced by a StoreInfo, and streamPosition
            // decides which form is built.
            if ((int)ret.EnableMemory == FileStream.ProcessOutline(1576840))
            {
                StoreInfo info = null;
                if (streamPosition > FileStream.ProcessOutline(1576844))
                {
                    // With a position above the threshold, JoinVector's result is used as a
                    // BookmarkStack that carries the data, its start and whether reading was
                    // requested.
                    info = (ret as MethodStack).JoinVector();
                    BookmarkStack streamObject = info as BookmarkStack;
                    streamObject.DisposeProcess = streamData;
                    streamObject.ExitAssistant = streamPosition;
                    streamObject.DisconnectForm = (readStreamData ? 1 : 0) == FileStream.ProcessOutline(1576848);
                }
                else
                {
                    info = (ret as MethodStack).DisconnectDevice();
                }
                // Both labels take the object number, and RemoveActivator gets the generation.
                info.InsertActivity = objectNumber;
                info.SearchDockingPane = objectNumber;
                info.RemoveActivator = generation;
                ret = info;
            }
            return ret;
        }

        /// <summary>
        /// Copies length bytes from m_dataStream into a new DiskContext in chunks, using pContent
        /// as the chunk buffer, then passes the whole block through the given decryptor. For
        /// example, with a 4096-byte pContent and length 10000, the chunks are 4096, 4096 and 1808.
        /// </summary>
        internal DiskContext FindStore(int length, int objectNumber, int generation, LineInvoker decryptor, byte[] pContent)
        {
            int bytesToRead;
            int bytesRead;
            DiskContext data = new DiskContext();
            do
            {
                // A chunk is never larger than the buffer, nor larger than what remains.
                bytesToRead = pContent.Length < length ? pContent.Length : length;
                // This overwrites pContent, so no token bytes from before this call survive.
                bytesRead = this.m_dataStream.Read(pContent, FileStream.ProcessOutline(1576860), bytesToRead);
                data.Write(pContent, FileStream.ProcessOutline(1576864), bytesRead);
                length -= bytesRead;
            }
            while (length <= FileStream.ProcessOutline(1576868) ? FileStream.ProcessOutline(1576872) != 0 : bytesToRead == bytesRead);

            // Rewinds the gathered data before it is handed to the decryptor.
            data.Position = FileStream.ProcessOutline(1576876);
            // The decryptor's result is taken as a DiskContext and returned.
            data = decryptor.AttachWindow(data, objectNumber, generation) as DiskContext;
            return data;
        }
    }
}
