/*
 * Parses PDF objects from a PDFStream into Cos objects: numbers, names, strings, booleans, nulls,
 * arrays, dictionaries, indirect references, and whole numbered objects with optional stream data.
 * Each method pulls tokens one at a time from a ToolboxEditor built over the same stream, and the
 * stream position is shared between them. ClearEditor and AddProcess call each other recursively
 * for nested arrays and dictionaries. Strings and stream data are passed through the current
 * security handler together with the two numbers that head the enclosing object. Any failed read
 * or unexpected token makes the method return null rather than throw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class StubToken
    {
        /// <summary>
        /// The source stream. The token reader and ConnectResource both consume it, so stream data
        /// is read right after the token that precedes it.
        /// </summary>
        private PDFStream activeManager;

        /// <summary>
        /// Token reader built over activeManager. Its BuildTextFile fills the caller's buffer,
        /// returns a byte count, and reports the token kind. A negative count ends parsing with
        /// null.
        /// </summary>
        private ToolboxEditor parentSyncObject;

        /// <summary>
        /// Handler that every string and stream body goes through. It can be replaced through
        /// ResolveDisk before parsing.
        /// </summary>
        private PDFSecurityHandler currentHandler = null;

        internal StubToken(PDFStream activeManager)
        {
            this.activeManager = activeManager;
            parentSyncObject = new ToolboxEditor(activeManager);
            // A NetworkConverter is the handler until a caller assigns another one.
            currentHandler = new NetworkConverter();
        }

        internal PDFStream ResolvePartition
        {
            get { return activeManager; }
        }

        internal ToolboxEditor OpenIcon
        {
            get { return parentSyncObject; }
        }

        internal PDFSecurityHandler ResolveDisk
        {
            get { return currentHandler; }
            set { currentHandler = value; }
        }

        /// <summary>
        /// Reads array elements until the closing token and returns the array, or null on any
        /// failure. Numbers are held back in value1 and value2 (num counts them, 0 to 2) because
        /// two numbers followed by the reference token form one indirect reference. For example,
        /// tokens 1 2 3 R and then the end token give [1, ref(2,3)]: 1 is flushed when 3 arrives,
        /// and 2 and 3 pair with R. The parameters are the buffer plus the object and generation
        /// numbers used by the security handler.
        /// </summary>
        internal PDFCosArray ClearEditor(byte[] activeManager, long parentSyncObject, int currentHandler)
        {
            // Stops deep nesting from overflowing the stack by returning null instead.
            if (!HasStackRoom())
            {
                return null;
            }

            int value1 = 0;

            int value2 = 0;

            int num = 0;

            PDFCosArray pDFCosArray = new PDFCosArray();
            while (true)
            {
                ToolbarResolver eReadToken;

                int readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                if (readCount < 0)
                {
                    return null;
                }

                // Any token other than a number or the reference token means pending numbers can
                // no longer be part of a reference, so they are added in order. This includes the
                // end token, so trailing numbers are not lost.
                switch (eReadToken)
                {
                    case ToolbarResolver.activeManager:
                    case ToolbarResolver.currentHandler:
                        break;
                    default:
                        if (num > 0)
                        {
                            pDFCosArray.Add(new PDFCosNumber(value1));
                        }

                        if (num > 1)
                        {
                            pDFCosArray.Add(new PDFCosNumber(value2));
                        }

                        num = 0;
                        break;
                }

                // A third number in a row shifts the window. The oldest pending number becomes a
                // plain element and the newer one moves into value1.
                if (eReadToken == ToolbarResolver.activeManager && num == 2)
                {
                    pDFCosArray.Add(new PDFCosNumber(value1));
                    value1 = value2;
                    num--;
                }

                switch (eReadToken)
                {
                    case ToolbarResolver.userDataDisposed:
                        pDFCosArray.UpdateTemplate = false;
                        return pDFCosArray;
                    case ToolbarResolver.activeManager:
                        if (num == 0)
                        {
                            // Pending numbers are cast to int, so fractions are truncated when
                            // they are later flushed.
                            value1 = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);
                        }

                        if (num == 1)
                        {
                            value2 = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);
                        }

                        num++;
                        continue;
                    case ToolbarResolver.currentHandler:
                        // The reference token is valid only directly after exactly two pending
                        // numbers; otherwise the whole array fails.
                        if (num != 2)
                        {
                            return null;
                        }

                        pDFCosArray.Add(new PDFCosIndirectReference(value1, value2));
                        num = 0;
                        continue;
                    case ToolbarResolver.nameSet:
                        {
                            // Nested arrays and dictionaries recurse with the same object and
                            // generation numbers. A failed child fails the parent.
                            PDFCosArray pDFCosArray2 = ClearEditor(activeManager, parentSyncObject, currentHandler);
                            if (pDFCosArray2 == null)
                            {
                                return null;
                            }

                            pDFCosArray.Add(pDFCosArray2);
                            continue;
                        }
                    case ToolbarResolver.colorPosition:
                        {
                            PDFCosDictionary pDFCosDictionary = UncheckForm(activeManager, parentSyncObject, currentHandler);
                            if (pDFCosDictionary == null)
                            {
                                return null;
                            }

                            pDFCosArray.Add(pDFCosDictionary);
                            continue;
                        }
                    case ToolbarResolver.lastSession:
                        // The decoded name is given a leading slash before lookup.
                        pDFCosArray.Add(PDFNames.GetMatchingName("/" + CodePageEncoding.Shared.Decode(activeManager, 0, readCount)));
                        continue;
                    case ToolbarResolver.parentSyncObject:
                        pDFCosArray.Add(new PDFCosNumber(DomainFactory.ResolvePartition(activeManager, 0, readCount)));
                        continue;
                    case ToolbarResolver.namesLength:
                        {
                            // The token bytes are copied first, because the shared buffer is
                            // overwritten by the next read.
                            byte[] array = new byte[readCount];
                            Array.Copy(activeManager, array, readCount);
                            array = this.currentHandler.DisposeReference(array, (int)parentSyncObject, currentHandler);
                            if (array == null)
                            {
                                // A null result from the handler becomes an empty string inside
                                // arrays.
                                array = new byte[0];
                            }

                            PDFCosString pDFCosString = new PDFCosString(DomainFactory.CloneServer(array, 0, array.Length));
                            pDFCosString.BinaryValue = array;
                            pDFCosArray.Add(pDFCosString);
                            continue;
                        }
                    case ToolbarResolver.variableInstance:
                        pDFCosArray.Add(new PDFCosBoolean(value: true));
                        continue;
                    case ToolbarResolver.parentUri:
                        pDFCosArray.Add(new PDFCosBoolean(value: false));
                        continue;
                    // This token breaks out of the switch to the shared null append below; every
                    // other accepted token continues the loop directly.
                    case ToolbarResolver.addressInitialized:
                        break;
                    default:
                        return null;
                }

                pDFCosArray.Add(PDFCosNull.AttachPane);
            }
        }

        /// <summary>
        /// Wraps AddProcess's result in a PDFCosDictionary, passing null through.
        /// </summary>
        internal PDFCosDictionary UncheckForm(byte[] activeManager, long parentSyncObject, int currentHandler)
        {
            Dictionary<PDFCosName, PDFCosObject> value = AddProcess(activeManager, parentSyncObject, currentHandler);
            if (value == null)
            {
                return null;
            }

            return new PDFCosDictionary(value);
        }

        /// <summary>
        /// Reads key/value pairs until the closing token, or the two-byte token with bytes 73 then
        /// 68, and returns the map, or null on failure. Neither terminator is consumed beyond its
        /// own token. Each key must be a name token. A repeated key overwrites the earlier value,
        /// so the last one wins.
        /// </summary>
        internal Dictionary<PDFCosName, PDFCosObject> AddProcess(byte[] activeManager, long parentSyncObject, int currentHandler)
        {
            if (!HasStackRoom())
            {
                return null;
            }

            string value = null;

            Dictionary<PDFCosName, PDFCosObject> dictionary = new Dictionary<PDFCosName, PDFCosObject>();
            while (true)
            {
                ToolbarResolver eReadToken;

                int readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                if (readCount < 0)
                {
                    return null;
                }

                bool isRead = true;
                // The inner loop lets a token that was already read as lookahead after a number be
                // handled again as the next key or terminator, without another read.
                while (isRead)
                {
                    isRead = false;

                    if (eReadToken == ToolbarResolver.rootFilter)
                    {
                        return dictionary;
                    }

                    if (eReadToken == ToolbarResolver.firstColor && readCount == 2 && activeManager[0] == 73)
                    {
                        if (activeManager[1] == 68)
                        {
                            return dictionary;
                        }
                    }

                    if (eReadToken != ToolbarResolver.lastSession)
                    {
                        return null;
                    }

                    value = CodePageEncoding.Shared.Decode(activeManager, 0, readCount);
                    readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                    if (readCount < 0)
                    {
                        return null;
                    }

                    PDFCosObject value2;

                    switch (eReadToken)
                    {
                        case ToolbarResolver.nameSet:
                            value2 = ClearEditor(activeManager, parentSyncObject, currentHandler);
                            if (value2 == null)
                            {
                                return null;
                            }
                            break;
                        case ToolbarResolver.colorPosition:
                            value2 = UncheckForm(activeManager, parentSyncObject, currentHandler);
                            if (value2 == null)
                            {
                                return null;
                            }
                            break;
                        case ToolbarResolver.lastSession:
                            value2 = PDFNames.GetMatchingName("/" + CodePageEncoding.Shared.Decode(activeManager, 0, readCount));
                            break;
                        case ToolbarResolver.parentSyncObject:
                            value2 = new PDFCosNumber(DomainFactory.ResolvePartition(activeManager, 0, readCount));
                            break;
                        case ToolbarResolver.namesLength:
                            {
                                byte[] array = new byte[readCount];
                                Array.Copy(activeManager, array, readCount);
                                // Unlike arrays, a null handler result here becomes a PDFCosString
                                // built with no bytes.
                                array = this.currentHandler.DisposeReference(array, (int)parentSyncObject, currentHandler);
                                if (array != null)
                                {
                                    value2 = new PDFCosString(DomainFactory.CloneServer(array, 0, array.Length));
                                    (value2 as PDFCosString).BinaryValue = array;
                                }
                                else
                                {
                                    value2 = new PDFCosString();
                                }
                                break;
                            }
                        case ToolbarResolver.variableInstance:
                            value2 = new PDFCosBoolean(value: true);
                            break;
                        case ToolbarResolver.parentUri:
                            value2 = new PDFCosBoolean(value: false);
                            break;
                        case ToolbarResolver.addressInitialized:
                            value2 = PDFCosNull.AttachPane;
                            break;
                        case ToolbarResolver.activeManager:
                            {
                                // A number value needs lookahead. Followed by a terminator or a
                                // name, it is a plain number. Followed by a number and the
                                // reference token, as in /Parent 4 0 R, it is an indirect
                                // reference. Any other sequence fails.
                                long value3 = (long)DomainFactory.ResolvePartition(activeManager, 0, readCount);
                                readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                                if (readCount < 0)
                                {
                                    return null;
                                }

                                bool isValueEnd = eReadToken == ToolbarResolver.rootFilter
                                    || eReadToken == ToolbarResolver.lastSession
                                    || (eReadToken == ToolbarResolver.firstColor && readCount == 2 && activeManager[0] == 73 && activeManager[1] == 68);

                                if (isValueEnd)
                                {
                                    // Plain numbers in dictionaries keep the full long value,
                                    // unlike array elements, which are cast to int.
                                    PDFCosName key = PDFNames.GetMatchingName("/" + value);

                                    dictionary[key] = new PDFCosNumber(value3);

                                    isRead = true;
                                    // This continue restarts the inner loop, so the looked-ahead
                                    // token is processed as the next key or terminator.
                                    continue;
                                }

                                if (eReadToken == ToolbarResolver.activeManager)
                                {
                                    long num3 = (long)DomainFactory.ResolvePartition(activeManager, 0, readCount);
                                    readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                                    if (readCount < 0)
                                    {
                                        return null;
                                    }

                                    if (eReadToken == ToolbarResolver.currentHandler)
                                    {
                                        value2 = new PDFCosIndirectReference((int)value3, (int)num3);
                                        break;
                                    }
                                }

                                return null;
                            }
                        default:
                            return null;
                    }

                    if (value != null)
                    {
                        PDFCosName key2 = PDFNames.GetMatchingName("/" + value);
                        dictionary[key2] = value2;
                    }

                    value = null;
                    value2 = null;
                }
            }
        }

        /// <summary>
        /// Parses one value without a security handler. Strings keep their raw bytes, and nested
        /// arrays and dictionaries get 0 as object and generation numbers. A number token followed
        /// by anything is taken as a plain number; no reference lookahead is done. A dictionary is
        /// wrapped in a container whose ShowPath and OriginalObjectNumber are both set to the given
        /// number.
        /// </summary>
        internal PDFCosObject ConnectQueue(byte[] activeManager, int parentSyncObject)
        {
            PDFCosObject pDFCosObject = null;

            int readCount = this.parentSyncObject.BuildTextFile(activeManager, out ToolbarResolver eReadToken);
            if (readCount < 0)
            {
                return null;
            }

            switch (eReadToken)
            {
                case ToolbarResolver.activeManager:
                case ToolbarResolver.parentSyncObject:
                    pDFCosObject = new PDFCosNumber(DomainFactory.ResolvePartition(activeManager, 0, readCount));
                    break;
                case ToolbarResolver.namesLength:
                    pDFCosObject = new PDFCosString(DomainFactory.CloneServer(activeManager, 0, readCount));
                    break;
                case ToolbarResolver.variableInstance:
                    pDFCosObject = new PDFCosBoolean(value: true);
                    break;
                case ToolbarResolver.parentUri:
                    pDFCosObject = new PDFCosBoolean(value: false);
                    break;
                case ToolbarResolver.addressInitialized:
                    pDFCosObject = new PDFCosNull();
                    break;
                case ToolbarResolver.colorPosition:
                    {
                        Dictionary<PDFCosName, PDFCosObject> value = AddProcess(activeManager, 0L, 0);
                        if (value == null)
                        {
                            return null;
                        }

                        pDFCosObject = new PDFCosDictionaryContainer(value);
                        (pDFCosObject as PDFCosDictionaryContainer).ShowPath = parentSyncObject;
                        (pDFCosObject as PDFCosDictionaryContainer).OriginalObjectNumber = parentSyncObject;
                        break;
                    }
                case ToolbarResolver.nameSet:
                    pDFCosObject = ClearEditor(activeManager, 0L, 0);
                    if (pDFCosObject == null)
                    {
                        return null;
                    }
                    break;
                case ToolbarResolver.lastSession:
                    pDFCosObject = PDFNames.GetMatchingName("/" + CodePageEncoding.Shared.Decode(activeManager, 0, readCount));
                    break;
                default:
                    return null;
            }

            return pDFCosObject;
        }

        /// <summary>
        /// Parses a numbered object: number, number, the valuesPosition token, one value, then a
        /// closing token. The first number becomes OriginalObjectNumber and ShowPath, the second
        /// DisconnectConfig. A dictionary followed by generatorHeader gets its data read when the
        /// bool is true; when it is false, only the data offset is recorded. Passing "number" as
        /// the string restricts the value to number tokens.
        /// </summary>
        internal PDFCosObject BuildTextFile(byte[] activeManager, bool parentSyncObject = true, string currentHandler = "")
        {
            PDFCosObject pDFCosObject = null;

            long value = 0L;

            int value2 = 0;

            long num = 0L;

            PDFBlockStream networkServer = null;


            int readCount = this.parentSyncObject.BuildTextFile(activeManager, out ToolbarResolver eReadToken);

            if (readCount < 0)
            {
                return null;
            }

            if (eReadToken != ToolbarResolver.activeManager)
            {
                return null;
            }

            // The first number is truncated to int before being stored as a long.
            value = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);

            readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
            if (readCount < 0)
            {
                return null;
            }

            if (eReadToken != ToolbarResolver.activeManager)
            {
                return null;
            }

            value2 = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);

            readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
            if (readCount < 0)
            {
                return null;
            }

            if (eReadToken != ToolbarResolver.valuesPosition)
            {
                return null;
            }

            readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
            if (readCount < 0)
            {
                return null;
            }


            bool flag = false;

            if (currentHandler == "number" && eReadToken != ToolbarResolver.parentSyncObject && eReadToken != ToolbarResolver.activeManager)
            {
                return null;
            }

            switch (eReadToken)
            {
                case ToolbarResolver.nameSet:
                    {
                        pDFCosObject = ClearEditor(activeManager, value, value2);
                        if (pDFCosObject == null)
                        {
                            return null;
                        }

                        break;
                    }
                case ToolbarResolver.colorPosition:
                    {
                        pDFCosObject = UncheckForm(activeManager, value, value2);
                        if (pDFCosObject == null)
                        {
                            return null;
                        }

                        break;
                    }
                case ToolbarResolver.lastSession:
                    pDFCosObject = PDFNames.GetMatchingName("/" + CodePageEncoding.Shared.Decode(activeManager, 0, readCount));
                    break;
                case ToolbarResolver.parentSyncObject:
                    pDFCosObject = new PDFCosNumber(DomainFactory.ResolvePartition(activeManager, 0, readCount));
                    break;
                case ToolbarResolver.namesLength:
                    {
                        byte[] array = new byte[readCount];
                        Array.Copy(activeManager, array, readCount);
                        array = this.currentHandler.DisposeReference(array, (int)value, value2);
                        if (array != null)
                        {
                            pDFCosObject = new PDFCosString(DomainFactory.CloneServer(array, 0, array.Length));
                            (pDFCosObject as PDFCosString).BinaryValue = array;
                        }
                        else
                        {
                            pDFCosObject = PDFCosNull.AttachPane;
                        }

                        break;
                    }
                case ToolbarResolver.variableInstance:
                    pDFCosObject = new PDFCosBoolean(value: true);
                    break;
                case ToolbarResolver.parentUri:
                    pDFCosObject = new PDFCosBoolean(value: false);
                    break;
                case ToolbarResolver.addressInitialized:
                    pDFCosObject = PDFCosNull.AttachPane;
                    break;
                case ToolbarResolver.activeManager:
                    {
                        int value3 = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);
                        readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);
                        if (readCount < 0)
                        {
                            return null;
                        }

                        // When the closing token has already been read as lookahead, flag marks it
                        // so it is not read again below.
                        if (eReadToken == ToolbarResolver.generatorHeader || eReadToken == ToolbarResolver.lastCaption)
                        {
                            pDFCosObject = new PDFCosNumber(value3);
                            flag = true;
                            break;
                        }

                        if (eReadToken == ToolbarResolver.activeManager)
                        {
                            int value4 = (int)DomainFactory.ResolvePartition(activeManager, 0, readCount);

                            readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);

                            if (readCount < 0)
                            {
                                return null;
                            }

                            if (eReadToken == ToolbarResolver.currentHandler)
                            {
                                pDFCosObject = new PDFCosIndirectReference(value3, value4);
                                break;
                            }
                        }

                        return null;
                    }
                // A closing token straight after valuesPosition yields a null object.
                case ToolbarResolver.lastCaption:
                    pDFCosObject = PDFCosNull.AttachPane;
                    flag = true;
                    break;
                default:
                    return null;
            }

            if (!flag)
            {
                readCount = this.parentSyncObject.BuildTextFile(activeManager, out eReadToken);

                if (readCount < 0)
                {
                    return null;
                }
            }


            // Any token other than generatorHeader after the value, including lastCaption, leaves
            // the offset at 0, and the object is returned without data.
            if (eReadToken == ToolbarResolver.generatorHeader)
            {
                // Only a dictionary can come before stream data.
                if (!(pDFCosObject is PDFCosDictionary))
                {
                    return null;
                }

                // Bytes equal to 32 are skipped, and the first other byte is consumed. If that
                // byte is 13 and the next is 10, the 10 is consumed too. For example, with 32 32
                // 13 10, the data starts after all four bytes, and that position is recorded.
                int num2 = this.activeManager.ReadByte();
                while (num2 == 32)
                {
                    num2 = this.activeManager.ReadByte();
                }

                if (num2 == 13)
                {
                    num2 = this.activeManager.Peek();
                    if (num2 == 10)
                    {
                        num2 = this.activeManager.ReadByte();
                    }
                }

                num = this.activeManager.Position;
                // The Length entry must be a value RegisterWindow resolves here; -1 means it is
                // absent, and then no data is read. The read starts at the recorded offset.
                int value5 = (pDFCosObject as PDFCosDictionary).RegisterWindow("/Length", -1);
                if (value5 >= 0 && parentSyncObject)
                {
                    networkServer = ConnectResource(value5, (int)value, value2, this.currentHandler, activeManager);
                }
            }
            else if (eReadToken == ToolbarResolver.lastCaption)
            {
                num = 0L;
            }
            else
            {
                num = 0L;
            }

            if (pDFCosObject.Type == PDFCosObjectType.Dictionary)
            {
                PDFCosDictionaryContainer pDFCosDictionaryContainer = null;
                // A positive data offset turns the dictionary into a stream container.
                // InternalStream stays null when no data was read, and AddPage records that
                // reading was skipped.
                if (num > 0)
                {
                    pDFCosDictionaryContainer = (pDFCosObject as PDFCosDictionary).ReduceCommand();
                    (pDFCosDictionaryContainer as PDFCosStream).InternalStream = networkServer;
                    (pDFCosDictionaryContainer as PDFCosStream).CopyActivator = num;
                    (pDFCosDictionaryContainer as PDFCosStream).AddPage = !parentSyncObject;
                }
                else
                {
                    pDFCosDictionaryContainer = (pDFCosObject as PDFCosDictionary).ClearConnection();
                }

                pDFCosDictionaryContainer.ShowPath = value;
                pDFCosDictionaryContainer.OriginalObjectNumber = value;
                pDFCosDictionaryContainer.DisconnectConfig = value2;
                pDFCosObject = pDFCosDictionaryContainer;
            }

            return pDFCosObject;
        }

        /// <summary>
        /// Returns false when the runtime reports too little stack left for another nested call.
        /// </summary>
        private static bool HasStackRoom()
        {
            try
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                return true;
            }
            catch (InsufficientExecutionStackException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a stream body of the given length through the security handler. The caller's
        /// buffer is reused as scratch space, so its previous contents are overwritten.
        /// </summary>
        internal PDFBlockStream ConnectResource(int activeManager, int parentSyncObject, int currentHandler, PDFSecurityHandler variableInstance, byte[] parentUri)
        {
            int count = 0;

            int num = 0;

            PDFBlockStream pDFBlockStream = new PDFBlockStream();
            // Chunks are at most the buffer size. Reading stops when the length is used up or a
            // short read occurs. For example, length 10000 with a 4096-byte buffer reads 4096,
            // 4096, then 1808. Length 0 reads nothing.
            do
            {
                count = ((parentUri.Length < activeManager) ? parentUri.Length : activeManager);
                num = this.activeManager.Read(parentUri, 0, count);
                pDFBlockStream.Write(parentUri, 0, num);
                activeManager -= num;
                if (activeManager <= 0)
                {
                    break;
                }
            }
            while (count == num);

            // Rewinds so the handler sees the data from its start.
            pDFBlockStream.Position = 0L;

            // The handler's result is cast with as, so any result that is not a PDFBlockStream
            // comes back as null.
            pDFBlockStream = (variableInstance.DisposeReference(pDFBlockStream, parentSyncObject, currentHandler) as PDFBlockStream);

            return pDFBlockStream;
        }
    }
}
