/*
 * Decodes a stream that arrives in chunks of any size, keeping the parse state in a
 * ReferenceEditor context. JoinConnection builds that context, and it must run before the first
 * UncheckAssembly call. Each UncheckAssembly call adds its bytes to the context buffer and then
 * drives a state machine. The machine reads a header, then the entries, then the data block for
 * each entry. When too few bytes are left it returns 0, and the next call carries on from the same
 * state. ToggleFile and FreePciture read big-endian integers for that parsing.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ComponentContext
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ComponentContext() : base()
        {
        }

        /// <summary>
        /// The compression Context.
        /// </summary>
        /// <param name="operation">The compression operation.</param>
        /// <param name="compressionLevel">The compression level.</param>
        /// <returns>The compression context.</returns>
        internal static ReferenceEditor JoinConnection(PathContext currentSession, ReferenceEditor valuesDisposed)
        {
            ReferenceEditor ctx = new ReferenceEditor();
                ctx.currentSession = currentSession;
                ctx.valuesDisposed = valuesDisposed;
            // If the operation value lacks any bit of the PathContext.currentSession mask, the
            // machine starts in the header state. Otherwise it skips the header and starts in the
            // state that reads one entry and then its data.
            ctx.urlCache = ((currentSession & PathContext.currentSession) != PathContext.currentSession) ? AspectSet.currentSession : AspectSet.valuesDisposed;
            // A null buffer makes the first UncheckAssembly call allocate one.
            ctx.urlDisposed = null;
            ctx.lastName = 0;
            // Sets the starting capacity of the entry list. The list still grows past 16 entries.
            ctx.nameCount = 16;
            ctx.childQuery = new System.Collections.Generic.List<OutlineStream>(ctx.nameCount);
            ctx.lineID = 0;
            ctx.nameInstance = 0;
            // Four ControlInfo slots are made now, each set to the FileFactory.currentSession
            // value with a zero count and a null reference.
            ctx.currentData = 4;
            ctx.idToken = new System.Collections.Generic.List<ControlInfo>(ctx.currentData);
            for (int i = 0; i < ctx.currentData; i++)
            {
                ctx.idToken.Add(new ControlInfo());
                ctx.idToken[i].currentSession = FileFactory.currentSession;
                ctx.idToken[i].valuesDisposed = 0;
                ctx.idToken[i].childQuery = null;
            }

            return ctx;
        }

        /// <summary>
        /// Gets int32 value.
        /// </summary>
        /// <param name="data">The Buffer source.</param>
        /// <returns>The int32 value.</returns>
        internal static int ToggleFile(byte[] currentSession)
        {
            return ToggleFile(currentSession, 0);
        }

        /// <summary>
        /// Gets int32 value.
        /// </summary>
        /// <param name="data">The Buffer source.</param>
        /// <param name="index">The offset.</param>
        /// <returns>The int32 value.</returns>
        internal static int ToggleFile(byte[] currentSession, int valuesDisposed)
        {
            // Takes the fast path only when more than four bytes remain. When exactly four remain,
            // the loop below reads the same four bytes and gives the same value.
            if (valuesDisposed + 4 < currentSession.Length)
            {
                // Reads big-endian. For bytes 0x01 0x02 0x03 0x04 the result is 0x01020304.
                return (currentSession[valuesDisposed] << 24) | (currentSession[valuesDisposed + 1] << 16) | (currentSession[valuesDisposed + 2] << 8) | currentSession[valuesDisposed + 3];
            }
            else if (valuesDisposed >= currentSession.Length)
            {
                // An index at or past the end gives 0 instead of reading out of range.
                return 0;
            }

            int ret = 0;
            // Reads the remaining bytes into the high positions, so missing bytes count as zero.
            // For example, 0xAA 0xBB left at the end gives 0xAABB0000.
            for (int i = 0; i < currentSession.Length - valuesDisposed; i++)
            {
                ret = ret | (currentSession[valuesDisposed + i] << ((3 - i) * 8));
            }

            return ret;
        }

        /// <summary>
        /// Gets int16 value.
        /// </summary>
        /// <param name="data">The Buffer source.</param>
        /// <returns>The int16 value.</returns>
        internal static int FreePciture(byte[] currentSession)
        {
            return FreePciture(currentSession, 0);
        }

        /// <summary>
        /// Gets int16 value.
        /// </summary>
        /// <param name="data">The Buffer source.</param>
        /// <param name="index">The offset.</param>
        /// <returns>The int16 value.</returns>
        internal static int FreePciture(byte[] currentSession, int valuesDisposed)
        {
            // Big-endian 16-bit read with no bounds check, so index and index + 1 must both exist.
            return (currentSession[valuesDisposed] << 8) | currentSession[valuesDisposed + 1];
        }

        /// <summary>
        /// The compression function.
        /// </summary>
        /// <param name="ctx">The compression context.</param>
        /// <returns>Status code of the compression operation.</returns>
        internal static int UncheckAssembly(ReferenceEditor currentSession, byte[] valuesDisposed)
        {
            int inputDataSize = valuesDisposed.Length;

            int minimumCapacity = 1024;

            // ensure output buffer
            if (currentSession.urlDisposed == null)
            {
                // The capacity is doubled at least once, so a new buffer always holds at least
                // 2048 bytes. For 5000 input bytes it goes 2048, 4096, 8192.
                int capacity = minimumCapacity;
                do
                {
                    capacity = capacity << 1;
                } while (capacity < inputDataSize);

                currentSession.urlDisposed = new byte[capacity];
                currentSession.messageInitialized = capacity;
                currentSession.nextNames = 0;
                currentSession.wrapperLength = 0;
            }
            else if (currentSession.wrapperLength + inputDataSize > currentSession.messageInitialized)
            {
                // The field nextNames is the read position and wrapperLength is the write end.
                // Unread bytes are moved to the start of the same array only when the read
                // position is in the first half and the unread bytes plus the new input still fit.
                if (currentSession.nextNames <= (currentSession.messageInitialized / 2) && (currentSession.wrapperLength - currentSession.nextNames) + inputDataSize <= currentSession.messageInitialized)
                {
                    System.Buffer.BlockCopy(currentSession.urlDisposed, (int)currentSession.nextNames, currentSession.urlDisposed, 0, (int)(currentSession.wrapperLength - currentSession.nextNames));
                }
                else
                {
                    byte[] dest = null;
                    // Otherwise a new power-of-two buffer is sized for the unread bytes plus the
                    // input. Bytes already consumed are not copied.
                    int capacity = minimumCapacity;
                    do
                    {
                        capacity = capacity << 1;
                    } while (capacity < (currentSession.wrapperLength - currentSession.nextNames) + inputDataSize);

                    dest = new byte[capacity];
                    System.Buffer.BlockCopy(currentSession.urlDisposed, (int)currentSession.nextNames, dest, 0, (int)(currentSession.wrapperLength - currentSession.nextNames));
                    currentSession.urlDisposed = dest;
                    currentSession.messageInitialized = capacity;
                }

                // Either path moves the unread bytes to offset 0, so both positions are shifted
                // back by the old read position.
                currentSession.wrapperLength -= currentSession.nextNames;
                currentSession.nextNames = 0;
            }

            System.Buffer.BlockCopy(valuesDisposed, 0, currentSession.urlDisposed, (int)currentSession.wrapperLength, inputDataSize);
            currentSession.wrapperLength += (uint)inputDataSize;

            while (true)
            {
                int consumed = 0;
                // The loop runs until a state needs more bytes, ends the stream or reports an
                // error. It handles as many steps as the buffered bytes allow in one call.
                switch (currentSession.urlCache)
                {
                    case AspectSet.currentSession:
                        // wait for the file header
                        if ((currentSession.wrapperLength - currentSession.nextNames) < 9)
                        {
                            return 0;
                        }

                        // Byte 8 of the header holds the flags. Bit 2 clear means 4 more bytes
                        // follow, which gives a 13-byte header. Bit 2 set means the header is 9
                        // bytes and the value is taken as 0.
                        currentSession.variableHeader = currentSession.urlDisposed[currentSession.nextNames + 8]; // header flags
                        if ((currentSession.variableHeader & 2) == 0)
                        {
                            if ((currentSession.wrapperLength - currentSession.nextNames) < 13)
                            {
                                return 0;
                            }

                            // The extra header bytes are read as a big-endian int at offset 9.
                            currentSession.sessionID = ToggleFile(currentSession.urlDisposed, (int)(currentSession.nextNames + 9));

                            currentSession.nextNames += 13;
                        }
                        else
                        {
                            currentSession.sessionID = 0;

                            currentSession.nextNames += 9;
                        }

                        // Flag bit 1 picks the layout. When set, each entry is followed at once by
                        // its data. When clear, all entries come first, then all data blocks in
                        // the same order.
                        if ((currentSession.variableHeader & 1) != 0)
                        {
                            currentSession.urlCache = AspectSet.valuesDisposed;
                        }
                        else
                        {
                            currentSession.urlCache = AspectSet.messageInitialized;
                            continue;
                        }

                        break;

                    case AspectSet.valuesDisposed:
                    case AspectSet.messageInitialized:
                        // A null result means the entry is not yet complete in the buffer, so
                        // nothing is consumed and the call returns to wait for more input.
                        OutlineStream entry = OutlineStream.TestDeployment(currentSession, currentSession.urlDisposed, (int)currentSession.nextNames, (int)(currentSession.wrapperLength - currentSession.nextNames), ref consumed);
                        if (entry == null)
                        {
                            // no more data - wait for more
                            return 0;
                        }

                        currentSession.nextNames += (uint)consumed;
                        currentSession.childQuery.Add(entry);
                        currentSession.lastName++;

                        if (currentSession.urlCache == AspectSet.messageInitialized)
                        {
                            // In the entries-first layout, an entry whose low 6 bits of
                            // valuesDisposed equal 51 ends the entry list, and data reading
                            // begins.
                            if ((entry.valuesDisposed & 63) == 51)
                            {
                                currentSession.urlCache = AspectSet.nextNames;
                            }
                        }
                        else
                        {
                            currentSession.urlCache = AspectSet.urlDisposed;
                            continue;
                        }

                        break;

                    case AspectSet.urlDisposed:
                    case AspectSet.nextNames:
                        // The field lineID indexes the next entry whose data is due, so data
                        // blocks are matched to entries in the order they were read.
                        OutlineStream item = currentSession.childQuery[currentSession.lineID];

                        // wait for entry and jump to the place where items are stored
                        if (item.messageInitialized > currentSession.wrapperLength - currentSession.nextNames)
                        {
                            // no more data - wait for more
                            return 0;
                        }

                        // InsertPackage runs only once the whole block of item.messageInitialized
                        // bytes is buffered.
                        int code = OutlineStream.InsertPackage(currentSession, item, currentSession.urlDisposed, (int)currentSession.nextNames);
                        currentSession.nextNames += item.messageInitialized;
                        currentSession.lineID++;

                        // continue processing if there are more bytes to process
                        if (currentSession.urlCache == AspectSet.nextNames)
                        {
                            // Once every listed entry has had its data read, the stream moves to
                            // the end state.
                            if (currentSession.lineID == currentSession.lastName)
                            {
                                currentSession.urlCache = AspectSet.wrapperLength;
                            }
                        }
                        else
                        {
                            // In the interleaved layout, the machine goes back to reading the next
                            // entry.
                            currentSession.urlCache = AspectSet.valuesDisposed;
                        }

                        // A negative code overrides the state set just above. It forces the end
                        // state and is returned to the caller.
                        if (code < 0)
                        {
                            // error
                            currentSession.urlCache = AspectSet.wrapperLength;
                            return code;
                        }

                        break;

                    // points to the end of the stream
                    case AspectSet.wrapperLength:
                        if (currentSession.nextNames == currentSession.wrapperLength)
                        {
                            return 0;
                        }

                        // bytes after the end of the stream are skipped
                        currentSession.nextNames = currentSession.wrapperLength;
                        return 0;
                }
            }
        }
    }

    /// <summary>
    /// Summary
    /// </summary>
    internal class DockingPaneResolver
    {
        #region Local Variables

        /// <summary>
        /// view A.3
        /// </summary>
        internal uint currentSession;

        /// <summary>
        /// view A.4
        /// </summary>
        internal int valuesDisposed;

        /// <summary>
        /// view A.2
        /// </summary>
        internal int urlDisposed;

        /// <summary>
        /// view A.1
        /// </summary>
        internal uint messageInitialized;

        /// <summary>
        /// used length of data
        /// </summary>
        internal int nextNames;

        /// <summary>
        /// buffer holding the data
        /// </summary>
        internal byte[] wrapperLength;

        /// <summary>
        /// processing urlCache
        /// </summary>
        internal int urlCache;

        #endregion
    }
}
