/*
 * Turns tokens from a ViewAttribute reading a PDFStream into COS objects: arrays, dictionaries,
 * names, numbers, strings, booleans, null and indirect references. ParseArray and
 * ParseDictionaryObject call each other recursively whenever a nested opener appears. Each parse
 * method pulls tokens through CleanProcess, which writes the token's bytes at the start of the
 * caller's buffer and returns their length, or a negative value on failure. ParseW reads a
 * numbered object header and its body, and InsertDisk copies any trailing stream data straight
 * from the PDFStream. String and stream bytes pass through the current security handler, keyed by
 * object and generation number, and any unexpected token makes a method return null, which callers
 * pass upward.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Every method here reads from the single token parser and stream given to the constructor, so
    /// calls consume input in order and share its read position.
    /// </summary>
    internal class PaneSet
    {
        private PDFStream _pdfStream;
        /// <summary>
        /// Built over the same stream as _pdfStream, so tokens read here and raw bytes read in
        /// ParseW and InsertDisk advance one shared input.
        /// </summary>
        private ViewAttribute _parser;

        internal PDFStream PdfStream
        {
            get { return _pdfStream; }
        }

        internal ViewAttribute Parser
        {
            get { return _parser; }
        }

        /// <summary>
        /// The constructor replaces this null with a BookmarkQueue before any parse method can run.
        /// </summary>
        private PDFSecurityHandler _securityHandler = null;

        /// <summary>
        /// String and stream parsing read this field at call time, so assigning a new handler
        /// changes how every later string and stream is processed.
        /// </summary>
        internal PDFSecurityHandler SecurityHandler
        {
            get { return _securityHandler; }
            set { _securityHandler = value; }
        }

        internal PaneSet(PDFStream stream)
        {
            _pdfStream = stream;
            _parser = new ViewAttribute(stream);
            _securityHandler = new BookmarkQueue();
        }

        /// <summary>
        /// Integer tokens are held back in iNum and iGen, with iNumGenIndex counting 0 to 2 of
        /// them, until the next token shows whether they form a reference. For example, the tokens
        /// 5, 0 and messageCount add one reference (5,0), while 1, 2, 3 followed by a closing token
        /// add three plain numbers. pObjNum and pGenNum only feed the security handler. The method
        /// returns the array at the rootVersion token and null on any failure, including a failure
        /// in a nested array or dictionary.
        /// </summary>
        internal PDFCosArray ParseArray(byte[] buffer, long pObjNum, int pGenNum)
        {
            int iNum = 0, iGen = 0;
            int iNumGenIndex = 0;
            PDFCosArray arPdfCOSObjs = new PDFCosArray();
            while (true)
            {
                ProcessLoader type;
                // The buffer is overwritten by every CleanProcess call, so each token's bytes must
                // be used before the next read.
                int iLen = _parser.CleanProcess(buffer, out type);
                if (iLen < 0) return null;

                // Any token other than an integer or messageCount means the held integers were
                // plain numbers, so they are added in their original order before that token is
                // handled. For "1 2 /Name" this adds 1, then 2, then the name.
                switch (type)
                {
                    case ProcessLoader.lastHandler:
                    case ProcessLoader.messageCount:
                        break;
                    default:
                        if (iNumGenIndex > 0)
                        {
                            arPdfCOSObjs.Add(new PDFCosNumber(iNum));
                        }
                        if (iNumGenIndex > 1)
                        {
                            arPdfCOSObjs.Add(new PDFCosNumber(iGen));
                        }
                        iNumGenIndex = 0;
                        break;
                }
                // A third integer in a row means the oldest held one cannot start a reference. It
                // is written out and the window slides, so iNum takes the second value and the
                // index drops to 1, and the switch below stores the new value as iGen.
                if (type == ProcessLoader.lastHandler && iNumGenIndex == 2)
                {
                    arPdfCOSObjs.Add(new PDFCosNumber(iNum));
                    iNum = iGen;
                    iNumGenIndex--;
                }
                switch (type)
                {
                    case ProcessLoader.rootVersion:
                        arPdfCOSObjs.EnableDockingPane = false;
                        return arPdfCOSObjs;
                    case ProcessLoader.lastHandler:
                        if (iNumGenIndex == 0)
                        {
                            // The first held integer goes to iNum and the second to iGen. Values
                            // come from ToggleFunction and are truncated to int.
                            iNum = (int)StubOptions.ToggleFunction(buffer, 0, iLen);
                        }
                        if (iNumGenIndex == 1)
                        {
                            iGen = (int)StubOptions.ToggleFunction(buffer, 0, iLen);
                        }
                        iNumGenIndex++;
                        break;
                    case ProcessLoader.messageCount:
                        // messageCount is valid only right after two held integers; otherwise the
                        // whole array fails.
                        if (iNumGenIndex != 2) return null;
                        arPdfCOSObjs.Add(new PDFCosIndirectReference(iNum, iGen));
                        iNumGenIndex = 0;
                        break;
                    case ProcessLoader.colorAvailable:
                        // The recursive call consumes tokens up to its own closing token, so this
                        // loop resumes right after the nested array.
                        PDFCosArray arr = ParseArray(buffer, pObjNum, pGenNum);
                        if (arr == null) return null;
                        arPdfCOSObjs.Add(arr);
                        break;
                    case ProcessLoader.lastId:
                        PDFCosDictionary g = ParseDictionary(buffer, pObjNum, pGenNum);
                        if (g == null) return null;
                        arPdfCOSObjs.Add(g);
                        break;
                    case ProcessLoader.childOptions:
                        // Names are looked up with a leading "/" added to the decoded token text.
                        arPdfCOSObjs.Add(PDFNames.GetMatchingName("/" + ViewManager.FormatActivity.DeleteToolbar(buffer, 0, iLen)));
                        break;
                    case ProcessLoader.managerMap:
                        arPdfCOSObjs.Add(new PDFCosNumber(StubOptions.ToggleFunction(buffer, 0, iLen)));
                        break;
                    case ProcessLoader.rootUserData:
                        // The token bytes are copied because the next CleanProcess call overwrites
                        // the buffer, and the handler gets an array of exactly iLen bytes.
                        byte[] temp = new byte[iLen];
                        Array.Copy(buffer, temp, iLen);
                        temp = _securityHandler.ShowTextFile(temp, (int)pObjNum, pGenNum);
                        // Here a null from the handler becomes an empty string instead of failing
                        // the array. ParseW stores a null object in the same case.
                        if (temp == null)
                        {
                            temp = new byte[0];
                        }
                        // The handler's bytes are kept in BinaryValue alongside the converted
                        // text.
                        PDFCosString cs = new PDFCosString(StubOptions.SortEmulator(temp, 0, temp.Length));
                        cs.BinaryValue = temp;
                        arPdfCOSObjs.Add(cs);
                        break;
                    case ProcessLoader.managerPosition:
                        arPdfCOSObjs.Add(new PDFCosBoolean(true));
                        break;
                    case ProcessLoader.activeWindow:
                        arPdfCOSObjs.Add(new PDFCosBoolean(false));
                        break;
                    case ProcessLoader.variableID:
                        // All null entries share the single PDFCosNull.SortVector instance.
                        arPdfCOSObjs.Add(PDFCosNull.SortVector);
                        break;
                    default:
                        // Any token type not handled above fails the whole array.
                        return null;
                }
            }
        }

        /// <summary>
        /// Wraps the parsed map, and passes on null when parsing fails.
        /// </summary>
        internal PDFCosDictionary ParseDictionary(byte[] buffer, long pObjNum, int pGenNum)
        {
            Dictionary<PDFCosName, PDFCosObject> map = ParseDictionaryObject(buffer, pObjNum, pGenNum);
            if (map == null) return null;
            PDFCosDictionary dict = new PDFCosDictionary(map);
            return dict;
        }

        /// <summary>
        /// Reads alternating keys and values until an idLength token or a token of type
        /// outputHandle whose text is exactly "ID", and that end token is consumed. The inner loop
        /// reuses a token already read ahead while resolving an integer value as the next key. For
        /// example, "/Length 12 /Filter ..." reads /Filter to learn that 12 is a plain number, then
        /// treats /Filter as the next key without reading again.
        /// </summary>
        internal Dictionary<PDFCosName, PDFCosObject> ParseDictionaryObject(byte[] buffer, long pObjNum, int pGenNum)
        {
            string key = null;
            bool bKey = true;
            Dictionary<PDFCosName, PDFCosObject> dict = new Dictionary<PDFCosName, PDFCosObject>();
            while (true)
            {
                ProcessLoader type;
                int iLen = _parser.CleanProcess(buffer, out type);

                if (iLen < 0) return null;
                // Setting bKey starts each key with a single pass of the inner loop; only the
                // look-ahead path at 226 asks for another pass.
                bKey = true;
                while (bKey)
                {
                    bKey = false;
                    if (type == ProcessLoader.idLength) return dict;
                    // A token "ID" of this type ends the map like idLength, leaving whatever
                    // follows unread for the caller.
                    if (type == ProcessLoader.outputHandle && iLen == 2
                        && buffer[0] == (byte)'I' && buffer[1] == (byte)'D') return dict;

                    // Each key must be a name token; any other token fails the whole dictionary.
                    if (type != ProcessLoader.childOptions) return null;
                    // The key is kept without its "/" prefix, which is added when it is stored.
                    key = ViewManager.FormatActivity.DeleteToolbar(buffer, 0, iLen);

                    iLen = _parser.CleanProcess(buffer, out type);

                    if (iLen < 0) return null;
                    PDFCosObject value = null;
                    switch (type)
                    {
                        case ProcessLoader.colorAvailable:
                            value = ParseArray(buffer, pObjNum, pGenNum);
                            if (value == null) return null;
                            break;
                        case ProcessLoader.lastId:
                            value = ParseDictionary(buffer, pObjNum, pGenNum);
                            if (value == null) return null;
                            break;
                        case ProcessLoader.childOptions:
                            value = PDFNames.GetMatchingName("/" +
                            ViewManager.FormatActivity.DeleteToolbar(buffer, 0, iLen));
                            break;
                        case ProcessLoader.managerMap:
                            value = new PDFCosNumber(
                                StubOptions.ToggleFunction(buffer, 0, iLen));
                            break;
                        case ProcessLoader.rootUserData:
                            byte[] result = new byte[iLen];
                            Array.Copy(buffer, result, iLen);
                            result = _securityHandler.ShowTextFile(result, 
                                (int)pObjNum, pGenNum);
                            if (result != null)
                            {
                                value = new PDFCosString(
                                    StubOptions.SortEmulator(result, 0, result.Length));
                                ((PDFCosString)value).BinaryValue = result;
                            }
                            else
                            {
                                // When the handler returns null, the key still gets an empty
                                // PDFCosString instead of failing.
                                value = new PDFCosString();
                            }
                            break;
                        case ProcessLoader.managerPosition:
                            value = new PDFCosBoolean(true);
                            break;
                        case ProcessLoader.activeWindow:
                            value = new PDFCosBoolean(false);
                            break;
                        case ProcessLoader.variableID:
                            value = PDFCosNull.SortVector;
                            break;
                        // An integer may be a plain value or the start of "num gen messageCount".
                        // One look-ahead token decides. An end token or a name stores the number,
                        // and the token already read is reused. Two integers followed by
                        // messageCount store a reference. Anything else returns null.
                        case ProcessLoader.lastHandler:
                            long iNum = (long)StubOptions.ToggleFunction(buffer, 0, iLen);
                            iLen = _parser.CleanProcess(buffer, out type);
                            if (iLen < 0) return null;

                            if (type == ProcessLoader.idLength || type == ProcessLoader.childOptions
                                || (type == ProcessLoader.outputHandle && iLen == 2 && buffer[0] == (byte)'I'
                                    && buffer[1] == (byte)'D'))
                            {
                                PDFCosName objKey = PDFNames.GetMatchingName("/" + key);
                                dict[objKey] = new PDFCosNumber(iNum);
                                bKey = true;
                                // continue jumps to the inner while test with bKey true, so the
                                // token already in the buffer is checked as the next key or end
                                // marker without another read.
                                continue;
                            }

                            if (type == ProcessLoader.lastHandler)
                            {
                                long iGen = (long)StubOptions.ToggleFunction(buffer, 0, iLen);
                                iLen = _parser.CleanProcess(buffer, out type);
                                if (iLen < 0) return null;

                                if (type == ProcessLoader.messageCount)
                                {
                                    value = new PDFCosIndirectReference((int)iNum, (int)iGen);
                                    break;
                                }
                            }
                            // Reached when the second token is neither an end marker, a name nor
                            // an integer followed by messageCount. A break inside the nested if
                            // leaves the switch before this point.
                            return null;
                        default:
                            return null;
                    }
                    if (key != null)
                    {
                        PDFCosName objKey = PDFNames.GetMatchingName("/" + key);
                        // The indexer overwrites, so a repeated key keeps its last value.
                        dict[objKey] = value;
                    }
                    key = null;
                    value = null;
                }
            }
        }

        /// <summary>
        /// Reads one value. Nested arrays and dictionaries are parsed with object and generation 0.
        /// Strings here are built directly from the buffer, without the security handler. An
        /// integer token becomes a plain number with no look-ahead for a reference.
        /// </summary>
        internal PDFCosObject ParseObject(byte[] buf, int pObjNum)
        {
            PDFCosObject obj = null;
            ProcessLoader type;
            int len = _parser.CleanProcess(buf, out type);
            if (len < 0) return null;
            switch (type)
            {
                case ProcessLoader.colorAvailable:
                    obj = ParseArray(buf, 0, 0);
                    if (obj == null) return null;
                    break;
                case ProcessLoader.lastId:
                    Dictionary<PDFCosName, PDFCosObject> dictObj =
                        ParseDictionaryObject(buf, 0, 0);
                    if (dictObj == null) return null;
                    // Top-level dictionaries become containers whose ConnectDisk and
                    // OriginalObjectNumber are both set to pObjNum.
                    obj = new PDFCosDictionaryContainer(dictObj);
                    ((PDFCosDictionaryContainer)obj).ConnectDisk =
                        ((PDFCosDictionaryContainer)obj).OriginalObjectNumber = pObjNum;
                    break;
                case ProcessLoader.childOptions:
                    obj = PDFNames.GetMatchingName("/" + ViewManager.FormatActivity.DeleteToolbar(buf, 0,
                        len));
                    break;
                case ProcessLoader.lastHandler:
                case ProcessLoader.managerMap:
                    obj = new PDFCosNumber(
                        StubOptions.ToggleFunction(buf, 0, len));
                    break;
                case ProcessLoader.rootUserData:
                    obj = new PDFCosString(
                        StubOptions.SortEmulator(buf, 0, len));
                    break;
                case ProcessLoader.managerPosition:
                    obj = new PDFCosBoolean(true);
                    break;
                case ProcessLoader.activeWindow:
                    obj = new PDFCosBoolean(false);
                    break;
                case ProcessLoader.variableID:
                    // A new PDFCosNull is created here, unlike the shared SortVector instance used
                    // elsewhere.
                    obj = new PDFCosNull();
                    break;
                default:
                    return null;
            }
            return obj;
        }

        /// <summary>
        /// Expects two integers and a propStoreDisposed token as a header, then one body value,
        /// then a trailing token that may introduce stream data. When pendingToken is "obj", only a
        /// managerMap or integer body is accepted. With the default empty string there is no such
        /// limit. bInObjStream decides whether stream bytes are copied now.
        /// </summary>
        internal PDFCosObject ParseW(byte[] buf, bool bInObjStream = true, string pendingToken = "")
        {
            PDFCosObject obj = null;
            long objNum = 0;
            int genNum = 0;
            long streamOffset = 0;
            PDFBlockStream stream = null;

            ProcessLoader type;

            int len = _parser.CleanProcess(buf, out type);
            if (len < 0) return null;
            if (type != ProcessLoader.lastHandler) return null;
            // Header numbers are truncated to int before being stored in objNum, and they later
            // key the security handler and the container's numbers.
            objNum = (int)StubOptions.ToggleFunction(buf, 0, len);

            len = _parser.CleanProcess(buf, out type);
            if (len < 0) return null;
            if (type != ProcessLoader.lastHandler) return null;
            genNum = (int)StubOptions.ToggleFunction(buf, 0, len);

            len = _parser.CleanProcess(buf, out type);
            if (len < 0) return null;
            if (type != ProcessLoader.propStoreDisposed) return null;
            len = _parser.CleanProcess(buf, out type);
            if (len < 0) return null;
            bool bParsed = false;
            if (pendingToken == "obj" && type != ProcessLoader.managerMap
                && type != ProcessLoader.lastHandler)
            {
                return null;
            }
            switch (type)
            {
                case ProcessLoader.colorAvailable:
                    obj = ParseArray(buf, objNum, genNum);
                    if (obj == null) return null;
                    break;
                case ProcessLoader.lastId:
                    obj = ParseDictionary(buf, objNum, genNum);
                    if (obj == null) return null;
                    break;
                case ProcessLoader.childOptions:
                    obj = PDFNames.GetMatchingName("/" + ViewManager.FormatActivity.DeleteToolbar(buf, 0,
                        len));
                    break;
                case ProcessLoader.managerMap:
                    obj = new PDFCosNumber(
                        StubOptions.ToggleFunction(buf, 0, len));
                    break;
                case ProcessLoader.rootUserData:
                    byte[] result = new byte[len];
                    Array.Copy(buf, result, len);
                    result = _securityHandler.ShowTextFile(result, (int)objNum, genNum);
                    if (result != null)
                    {
                        obj = new PDFCosString(
                            StubOptions.SortEmulator(result, 0, result.Length));
                        ((PDFCosString)obj).BinaryValue = result;
                    }
                    else
                    {
                        obj = PDFCosNull.SortVector;
                    }
                    break;
                case ProcessLoader.managerPosition:
                    obj = new PDFCosBoolean(true);
                    break;
                case ProcessLoader.activeWindow:
                    obj = new PDFCosBoolean(false);
                    break;
                case ProcessLoader.variableID:
                    obj = PDFCosNull.SortVector;
                    break;
                // An integer body is a plain number when the next token is currentManager or
                // previousAddress. That token has already been read, so bParsed skips the trailing
                // read. Two integers followed by messageCount make a reference and still need the
                // trailing read. Any other sequence fails.
                case ProcessLoader.lastHandler:
                    int iStart = (int)StubOptions.ToggleFunction(buf, 0, len);
                    len = _parser.CleanProcess(buf, out type);
                    if (len < 0) return null;

                    if (type == ProcessLoader.currentManager || type == ProcessLoader.previousAddress)
                    {
                        obj = new PDFCosNumber(iStart);
                        bParsed = true;
                    }
                    else
                    {
                        if (type == ProcessLoader.lastHandler)
                        {
                            int iGen = (int)StubOptions.ToggleFunction(buf, 0, len);
                            len = _parser.CleanProcess(buf, out type);
                            if (len < 0) return null;
                            if (type == ProcessLoader.messageCount)
                            {
                                obj = new PDFCosIndirectReference(iStart, iGen);
                                break;
                            }

                        }
                        return null;
                    }
                    break;
                // previousAddress directly after the header yields null, and the token counts as
                // the trailing one.
                case ProcessLoader.previousAddress:
                    obj = PDFCosNull.SortVector;
                    bParsed = true;
                    break;
                default:
                    return null;

            }
            // Reads the token after the body, unless the integer look-ahead already consumed it.
            if (!bParsed)
            {
                len = _parser.CleanProcess(buf, out type);

                if (len < 0) return null;
            }
            // Stream data is allowed only after a dictionary. Spaces are skipped. A CR followed by
            // LF consumes both, and a lone CR or LF is consumed alone, so streamOffset points at
            // the first data byte.
            if (type == ProcessLoader.currentManager)
            {
                if (obj.Type != PDFCosObjectType.Dictionary) return null;
                int iCh = _pdfStream.ReadByte();
                while (iCh == ' ') iCh = _pdfStream.ReadByte();
                if (iCh == '\r')
                {
                    iCh = _pdfStream.Peek();
                    if (iCh == '\n') iCh = _pdfStream.ReadByte();
                }
                streamOffset = _pdfStream.Position;
                // Reads the length entry with -1 as the fallback. A missing length leaves stream
                // null, but the offset is still recorded.
                int iLen = ((PDFCosDictionary)obj).PrintSolution("/" + PDFNames.Hidden,
                    -1);
                if (iLen >= 0 && bInObjStream)
                {
                    stream = InsertDisk(iLen, (int)objNum, genNum,
 _securityHandler, buf);
                }
            }
            else if (type == ProcessLoader.previousAddress)
            {
                streamOffset = 0;
            }
            else streamOffset = 0;

            // A dictionary followed by stream data becomes a stream container holding the copied
            // bytes, the data offset, and ReplaceView set when bytes were not copied. Other
            // dictionaries become plain containers. Both kinds get the header's object and
            // generation numbers.
            if (obj.Type == PDFCosObjectType.Dictionary)
            {
                PDFCosDictionaryContainer objCont = null;
                if (streamOffset > 0)
                {
                    objCont =
                        ((PDFCosDictionary)obj).ProcessServer();
                    ((PDFCosStream)objCont).InternalStream = stream;
                    ((PDFCosStream)objCont).SearchProject =
                        streamOffset;
                    ((PDFCosStream)objCont).ReplaceView =
                        !bInObjStream;
                }
                else
                {
                    objCont = ((PDFCosDictionary)obj).UpdateSelection();
                }
                objCont.ConnectDisk =
                    objCont.OriginalObjectNumber = objNum;
                objCont.SequenceNumber = genNum;
                obj = objCont;
            }
            return obj;

        }

        /// <summary>
        /// Copies iLen bytes from the shared stream, using buf as scratch, in chunks of at most
        /// buf.Length. With a 4096-byte buffer and iLen 10000 it reads 4096, 4096, then 1808. A
        /// short read ends the loop early. The copy is rewound before the handler sees it, and the
        /// handler's result is cast with as, so any other stream type comes back as null.
        /// </summary>
        internal PDFBlockStream InsertDisk(int iLen, int pObjNum,
            int pGenNum, PDFSecurityHandler securityHandler, byte[] buf)
        {
            int iToRead = 0;
            int iRead = 0;
            PDFBlockStream retStream = new PDFBlockStream();

            do
            {
                iToRead = (buf.Length < iLen ? buf.Length : iLen);
                // This overwrites the token bytes in the caller's buffer, which is why the stream
                // is read only after all tokens before it are used.
                iRead = _pdfStream.Read(buf, 0, iToRead);
                retStream.Write(buf, 0, iRead);
                iLen -= iRead;
            } while (iLen > 0 && iToRead == iRead);
            retStream.Position = 0;
            retStream = securityHandler.ShowTextFile(retStream,
                pObjNum, pGenNum) as PDFBlockStream;
            return retStream;
        }
    }
}
