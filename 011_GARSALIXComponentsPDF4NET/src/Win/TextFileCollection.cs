/*
 * Builds PDF object trees from a token stream read over a PDFStream. Each step asks the shared
 * TreeNodeInfo for the next token. The token's bytes are read from the start of the caller's
 * buffer, its length is returned (negative on failure), and its Menu type decides what to build.
 * AttachSymbol parses a numbered object with its number and generation up front, handing arrays to
 * HideAssistant and dictionaries to ExtractPciture and NavigateTreeNode, which recurse into each
 * other for nested values, while TestIcon parses a bare value. String bytes and stream data go
 * through the current security handler with the object's number and generation, and most
 * unexpected tokens make a parse return null rather than throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFileCollection
    {
         /// <summary>
         /// source is handed to the TreeNodeInfo tokenizer, and AttachSymbol and DisposeMemory also
         /// read stream bytes from it directly at its current position.
         /// </summary>
         private PDFStream source;
         private TreeNodeInfo token;

         /// <summary>
         /// Starts as a DirectoryTable. Assigning GenerateStub swaps the handler used for every
         /// later string and stream parsed by this instance.
         /// </summary>
         private PDFSecurityHandler pdfSecurityHandler;

        internal TextFileCollection(PDFStream input)
        {
            this.source = input;
            this.token = new TreeNodeInfo(input);
            this.pdfSecurityHandler = new DirectoryTable();
        }

        internal PDFStream ReduceGroup
        {
            get { return source; }
        }

        internal TreeNodeInfo FindMenu
        {
            get { return token; }
        }

        internal PDFSecurityHandler GenerateStub
        {
            get { return pdfSecurityHandler; }
            set { pdfSecurityHandler = value; }
        }

        /// <summary>
        /// Parses array elements after the opening token until Menu.nameCollection closes the
        /// array, returning null on a failed read or an unaccepted token. Integer tokens are held
        /// back in on and gn, with num0 counting them from 0 to 2, because two integers followed by
        /// Menu.versionEnabled form an indirect reference rather than two numbers. num and gen
        /// identify the enclosing object and are only passed on for strings and nested containers.
        /// </summary>
        internal PDFCosArray HideAssistant(byte[] buffer, long num, int gen)
        {
            int on = 0, gn = 0, num0 = 0;
            PDFCosArray array = new PDFCosArray();
            while (true)
            {
                Menu type;
                // Because each token is read from the start of buffer, every value is converted
                // from buffer before the next AttachSymbol call.
                int eonoffset = token.AttachSymbol(buffer, out type);

                if (eonoffset < 0)
                    return null;

                switch (type)
                {
                    case Menu.cancelCache:
                    case Menu.versionEnabled:
                        break;
                    // Any other token proves the held integers were plain numbers. They are
                    // written out in order before this token's own value is appended, and num0 is
                    // cleared.
                    default:
                        if (num0 > 0)
                            array.Add(new PDFCosNumber((double)on));
                        if (num0 > 1)
                            array.Add(new PDFCosNumber((double)gn));
                        num0 = 0;
                        break;
                }

                // A third integer in a row proves the oldest one was a number. It is written out
                // and the newer one shifts into on, leaving num0 at 1 so that the new integer
                // lands in gn. Example: 1 2 3 R yields the number 1 and then a reference with
                // number 2 and generation 3.
                if (type == Menu.cancelCache && num0 == 2)
                {
                    array.Add(new PDFCosNumber((double)on));
                    on = gn;
                    num0--;
                }

                switch (type)
                {
                    case Menu.parentCaption:
                    case Menu.pathList:
                    case Menu.categoryHandle:
                    case Menu.containerEnabled:
                    case Menu.previousQuery:
                    case Menu.messageInitialized:
                        // These tokens are not accepted inside an array, so the whole array is
                        // abandoned.
                        return null;
                    case Menu.nameCollection:
                            array.IncreasePackage = false;
                            return array;
                    case Menu.cancelCache:
                        if (num0 == 0)
                            on = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);
                        if (num0 == 1)
                            gn = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);
                        num0++;
                        break;
                    case Menu.versionEnabled:
                        // The reference marker is valid only after exactly two held integers. They
                        // become one PDFCosIndirectReference, and nothing is left pending.
                        if (num0 != 2)
                            return null;
                        array.Add(new PDFCosIndirectReference(on, gn));
                        num0 = 0;
                        break;
                    case Menu.uriCache:
                        // A nested array is parsed recursively with the same buffer and object
                        // identity, and its failure fails this array too.
                        PDFCosArray tmpArray = HideAssistant(buffer, num, gen);

                        if (tmpArray == null)
                            return null;
                        array.Add(tmpArray);
                        break;
                    case Menu.generatorEnabled:
                        PDFCosDictionary tmpDict = ExtractPciture(buffer, num, gen);
                        if (tmpDict == null)
                            return null;
                        array.Add(tmpDict);
                        break;
                    case Menu.firstUri:
                        // The token bytes are turned into text and looked up as a name with a '/'
                        // prepended.
                        array.Add(PDFNames.GetMatchingName("/" + EditorInvoker.SaveBitmap.TestIcon( buffer, 0, eonoffset)));
                        break;
                    case Menu.messageLength:
                        array.Add(new PDFCosNumber(MemoryTable.ReduceGroup( buffer, 0, eonoffset)));
                        break;
                    case Menu.managerCache:
                        // The token is copied out of buffer and run through the security handler
                        // with the object's number and generation, and a null result becomes an
                        // empty byte array. The PDFCosString keeps the text built by
                        // MemoryTable.RemoveWindow and the handler's bytes as BinaryValue.
                        byte[] escapebytes = new byte[eonoffset];
                        System.Array.Copy(buffer, escapebytes, eonoffset);
                        escapebytes = GenerateStub.CloseBitmap(escapebytes, (int) num, gen);
                        if (escapebytes == null)
                            escapebytes = new byte[0];
                        PDFCosString sitem = new PDFCosString(MemoryTable.RemoveWindow(escapebytes, 0, escapebytes.Length));
                        sitem.BinaryValue = escapebytes;
                        array.Add(sitem);
                        break;
                    case Menu.optionsHeader:
                        array.Add(new PDFCosBoolean(true));
                        break;
                    case Menu.childName:
                        array.Add(new PDFCosBoolean(false));
                        break;
                    case Menu.rootData:
                        array.Add(PDFCosNull.ListView);
                        break;
                    default:
                        return null;
                }
            }
        }

        internal PDFCosDictionary ExtractPciture(byte[] buffer, long num, int gen)
        {
            // Wraps the map from NavigateTreeNode in a PDFCosDictionary and passes a failed parse
            // through as null.
            Dictionary<PDFCosName, PDFCosObject> ht = NavigateTreeNode(buffer, num, gen);
            if (ht == null)
                return null;
            return new PDFCosDictionary(ht);
        }

        /// <summary>
        /// Reads key/value pairs after a dictionary's opening token into a map keyed by name. It
        /// ends at Menu.containerEnabled or at a Menu.dataLength token whose two bytes are "ID".
        /// Each pair must start with a name token, otherwise the result is null. A later duplicate
        /// key overwrites the earlier value, and a key with empty text is read but not stored.
        /// </summary>
        internal Dictionary<PDFCosName, PDFCosObject> NavigateTreeNode(byte[] buffer, long num, int gen)
        {
            String key = null;
            bool again = true;

            Dictionary<PDFCosName,PDFCosObject> ht = new Dictionary<PDFCosName, PDFCosObject>();

            while (true)
            {
                Menu type;
                int eonoffset = token.AttachSymbol(buffer, out type);

                if (eonoffset < 0)
                    return null;

                again = true;
                // This inner loop provides lookahead. An integer value is known to be a plain
                // number only after the next token is read. When that token is a key or an end
                // marker, again is set so that the same token is examined as the start of the next
                // pair without reading a new one.
                while (again)
                {
                    again = false;

                    if (type == Menu.containerEnabled)
                        return ht;

                    if (type == Menu.dataLength && eonoffset == 2 && buffer[0] == 73 && buffer[1] == 68)
                    {
                        return ht;
                    }

                    if (type != Menu.firstUri)
                    {
                        return null;
                    }
                    // The key text is taken from buffer before the value token is read into it.
                    key = EditorInvoker.SaveBitmap.TestIcon( buffer, 0, eonoffset);
                    eonoffset = token.AttachSymbol(buffer, out type);

                    if (eonoffset < 0)
                        return null;

                    PDFCosObject o;
                    switch (type)
                    {
                        case Menu.uriCache:
                            o = HideAssistant(buffer, num, gen);
                            if (o == null)
                                return null;
                            break;
                        case Menu.generatorEnabled:
                            o = ExtractPciture(buffer, num, gen);
                            if (o == null)
                                return null;
                            break;
                        case Menu.firstUri:
                            o = PDFNames.GetMatchingName("/" + EditorInvoker.SaveBitmap.TestIcon(buffer, 0, eonoffset));
                            break;
                        case Menu.messageLength:
                            o = new PDFCosNumber(MemoryTable.ReduceGroup(buffer, 0, eonoffset));
                            break;
                        case Menu.managerCache:
                            byte[] escapebytes = new byte[eonoffset];
                            System.Array.Copy(buffer, escapebytes, eonoffset);
                            escapebytes = GenerateStub.CloseBitmap(escapebytes, (int)num, gen);
                            if (escapebytes != null)
                            {
                                o = new PDFCosString(MemoryTable.RemoveWindow(escapebytes, 0, escapebytes.Length));
                                (o as PDFCosString).BinaryValue = escapebytes;
                            }
                            else
                            {
                                o = new PDFCosString();
                            }
                            break;
                        case Menu.optionsHeader:
                            o = new PDFCosBoolean(true);
                            break;
                        case Menu.childName:
                            o = new PDFCosBoolean(false);
                            break;
                        case Menu.rootData:
                            o = PDFCosNull.ListView;
                            break;
                        case Menu.cancelCache:
                            // The integer is parsed at once, and the following token decides its
                            // meaning: a key or end marker makes it a plain number, while another
                            // integer may begin a reference.
                            long num1 = (long) MemoryTable.ReduceGroup(buffer, 0, eonoffset);
                            eonoffset = token.AttachSymbol(buffer, out type);
                            if (eonoffset < 0)
                                return null;
                            switch (type)
                            {
                                case Menu.containerEnabled:
                                case Menu.firstUri:
                                case Menu.dataLength when (eonoffset == 2 && buffer[0] == 'I' && buffer[1] == 'D'):
                                    PDFCosName keyName = PDFNames.GetMatchingName("/" + key);
                                    // The integer itself is stored, and continue re-runs the inner
                                    // loop on the lookahead token already held in buffer and type.
                                    ht[keyName] = new PDFCosNumber((double)num1);
                                    again = true;
                                    continue;
                            }

                            // Two integers must be followed by the reference marker, or the
                            // dictionary is rejected. Example: /Parent 5 0 R stores a
                            // PDFCosIndirectReference(5, 0) under Parent.
                            if (type != Menu.cancelCache)
                                return null;
                            long gen1 = (long) MemoryTable.ReduceGroup(buffer, 0, eonoffset);
                            eonoffset = token.AttachSymbol(buffer, out type);
                            if (eonoffset < 0)
                                return null;

                            if (type == Menu.versionEnabled)
                            {
                                o = new PDFCosIndirectReference((int) num1, (int) gen1);
                                break;
                            }
                            return null;
                        default:
                            return null;
                    }

                    // key was set earlier in this pass. An empty key drops the value, and clearing
                    // key and o finishes the pair before the next token is read.
                    if (key != null)
                    {
                        if (key.Length > 0)
                        {
                            PDFCosName keyName = PDFNames.GetMatchingName("/" + key);
                            ht[keyName] = o;
                        }
                    }

                    key = null;
                    o = null;
                }
            }

        }

        /// <summary>
        /// Parses a single standalone value that has no object header, using number and generation
        /// 0 for nested containers. A top-level dictionary becomes a PDFCosDictionaryContainer with
        /// buflen stored as both HideAction and OriginalObjectNumber. Integer and real tokens both
        /// become PDFCosNumber. A string here is built from the token bytes directly, without the
        /// security handler.
        /// </summary>
        internal PDFCosObject TestIcon(byte[] buffer, int buflen)
        {
            PDFCosObject root = null;
            Menu type;
            int eonoffset = token.AttachSymbol(buffer, out type);

            if (eonoffset < 0)
                return null;

            switch (type)
            {
                case Menu.uriCache:
                    root = HideAssistant(buffer, 0, 0);
                    if (root == null)
                        return null;
                    break;
                case Menu.generatorEnabled:
                    Dictionary<PDFCosName,PDFCosObject> ht = NavigateTreeNode(buffer, 0, (int) 0);
                    if (ht == null)
                        return null;
                    root = new PDFCosDictionaryContainer(ht);
                    (root as PDFCosDictionaryContainer).HideAction = buflen;
                    (root as PDFCosDictionaryContainer).OriginalObjectNumber = buflen;
                    break;
                case Menu.firstUri:
                    root = PDFNames.GetMatchingName("/" + EditorInvoker.SaveBitmap.TestIcon( buffer, 0, eonoffset));
                    break;
                case Menu.cancelCache:
                case Menu.messageLength:
                    root = new PDFCosNumber(MemoryTable.ReduceGroup(buffer, 0, eonoffset));
                    break;
                case Menu.managerCache:
                    root = new PDFCosString(MemoryTable.RemoveWindow(buffer, 0, eonoffset));
                    break;
                case Menu.optionsHeader:
                    root = new PDFCosBoolean(true);
                    break;
                case Menu.childName:
                    root = new PDFCosBoolean(false);
                    break;
                case Menu.rootData:
                    root = new PDFCosNull();
                    break;
                default:
                    return null;
            }

            return root;
        }

        /// <summary>
        /// Parses one numbered object. It requires an integer, a second integer and a Menu.pathList
        /// token in that order, taking the integers as object number and generation, then parses
        /// the value and examines the token after it. When that token is Menu.addressCount, raw
        /// stream data follows. The data is read into memory only if bStreamObj is true; otherwise
        /// only its start offset is kept.
        /// </summary>
        internal PDFCosObject AttachSymbol(byte[] buffer, bool bStreamObj = true)
        {
            PDFCosObject root = null;
            Int64 num = 0;
            int gen = 0;
            long streamoffset = 0;
            PDFBlockStream stream = null;

            Menu type;
            int eonoffset = token.AttachSymbol(buffer, out type);

            if (eonoffset < 0)
                return null;
            if (type != Menu.cancelCache)
                return null;
            num = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);

            eonoffset = token.AttachSymbol(buffer, out type);
            if (eonoffset < 0)
                return null;
            if (type != Menu.cancelCache)
                return null;
            gen = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);

            eonoffset = token.AttachSymbol(buffer, out type);
            if (eonoffset < 0)
                return null;
            if (type != Menu.pathList)
                return null;

            eonoffset = token.AttachSymbol(buffer, out type);
            if (eonoffset < 0)
                return null;

            bool isStreamType = false;
            switch (type)
            {
                case Menu.uriCache:
                    root = HideAssistant(buffer, num, gen);
                    if (root == null)
                        return null;
                    break;
                case Menu.generatorEnabled:
                    root = ExtractPciture(buffer, num, gen);
                    if (root == null)
                        return null;
                    break;
                case Menu.firstUri:
                    root = PDFNames.GetMatchingName("/" + EditorInvoker.SaveBitmap.TestIcon( buffer, 0, eonoffset));
                    break;
                case Menu.messageLength:
                    root = new PDFCosNumber(MemoryTable.ReduceGroup(buffer, 0, eonoffset));
                    break;
                case Menu.managerCache:
                    byte[] escapebytes = new byte[eonoffset];
                    System.Array.Copy(buffer, escapebytes, eonoffset);
                    // Unlike inside arrays and dictionaries, a top-level string whose handler
                    // result is null becomes the shared null object rather than an empty string.
                    escapebytes = this.pdfSecurityHandler.CloseBitmap( (byte[])escapebytes, (int) num, gen);
                    if (escapebytes != null)
                    {
                        root = new PDFCosString(MemoryTable.RemoveWindow(escapebytes, 0, escapebytes.Length));
                        (root as PDFCosString).BinaryValue = escapebytes;
                    }
                    else
                    {
                        root = PDFCosNull.ListView;
                    }
                    break;
                case Menu.optionsHeader:
                    root = new PDFCosBoolean(true);
                    break;
                case Menu.childName:
                    root = new PDFCosBoolean(false);
                    break;
                case Menu.rootData:
                    root = PDFCosNull.ListView;
                    break;
                case Menu.cancelCache:
                    // An integer value needs one more token. Menu.addressCount or
                    // Menu.categoryHandle right after it makes the value a plain number, and that
                    // token is then the one following the value, so isStreamType is set to skip
                    // the extra read below. A second integer followed by the reference marker
                    // gives a reference, and anything else fails.
                    int num1 = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);

                    eonoffset = token.AttachSymbol(buffer, out type);
                    if (eonoffset < 0)
                        return null;

                    if (type == Menu.addressCount || type == Menu.categoryHandle)
                    {
                        root = new PDFCosNumber((double)num1);
                        isStreamType = true;
                        break;
                    }

                    if (type == Menu.cancelCache)
                    {
                        int gen1 = (int) MemoryTable.ReduceGroup(buffer, 0, eonoffset);

                        eonoffset = token.AttachSymbol(buffer, out type);
                        if (eonoffset < 0)
                            return null;
                        if (type == Menu.versionEnabled)
                        {
                            root = new PDFCosIndirectReference(num1, gen1);
                            break;
                        }
                    }

                    return null;
                // A Menu.categoryHandle token in value position yields the null object. As in the
                // case above, the token itself counts as the one after the value.
                case Menu.categoryHandle:
                    root = PDFCosNull.ListView;
                    isStreamType = true;
                    break;
                default:
                    return null;
            }

            // isStreamType only means the following token has already been read. Otherwise it is
            // read here, so that type always holds the token after the value.
            if(!isStreamType)
            {
                eonoffset = token.AttachSymbol(buffer, out type);
                if (eonoffset < 0)
                    return null;
            }

            // After the stream marker, spaces are skipped and one more byte is consumed. If that
            // byte is a carriage return, a directly following line feed is consumed too, so the
            // offset lands past a CR, LF or CR LF line end.
            if (Menu.addressCount == type)
            {
                int eolchar = source.ReadByte();
                while (eolchar == 0x20)
                {
                    eolchar = source.ReadByte();
                }

                if (eolchar == 0x0D)
                {
                    eolchar = source.Peek();
                    if (eolchar == 0x0A)
                    {
                        eolchar = source.ReadByte();
                    }
                }

                // A positive streamoffset later selects the stream container. The length comes
                // from the dictionary's /Length entry, or -1 when it is absent, and data is read
                // only for a non-negative length when bStreamObj is true.
                streamoffset = source.Position;
                int length = (root as PDFCosDictionary).HideStub("/Length", -1);
                if (length >= 0 && bStreamObj)
                    stream = DisposeMemory(length, (int) num, gen, pdfSecurityHandler, buffer);
            }
            else if (Menu.categoryHandle == type)
            {
                streamoffset = 0;
            }
            else
            {
                streamoffset = 0;
            }

            // Only dictionaries are rewrapped. With a stream offset, the container from
            // UncheckComponent is used as a PDFCosStream holding the data (null when it was not
            // read) and the offset, with ViewPage set when reading was deferred. Otherwise the
            // dictionary becomes a plain container from AddVector. Both kinds record num as
            // HideAction and OriginalObjectNumber and gen as PublishAction.
            if (root.Type == PDFCosObjectType.Dictionary)
            {
                PDFCosDictionaryContainer dic = null;
                if (streamoffset > 0)
                {
                    dic = (root as PDFCosDictionary).UncheckComponent();
                    (dic as PDFCosStream).InternalStream = stream;
                    (dic as PDFCosStream).HideResource = streamoffset;
                    (dic as PDFCosStream).ViewPage = !bStreamObj;
                }
                else
                {
                    dic = (root as PDFCosDictionary).AddVector();
                }

                dic.HideAction = num;
                dic.OriginalObjectNumber = num;
                dic.PublishAction = gen;
                root = dic;
            }

            return root;
        }

        /// <summary>
        /// Copies length bytes of stream data from source into a new PDFBlockStream, using the
        /// caller's buffer as scratch, so its earlier contents are overwritten. Each read asks for
        /// at most buffer.Length bytes, and the loop ends when length is used up or a read returns
        /// fewer bytes than requested, such as at the end of source. Example: length 10000 with a
        /// 4096-byte buffer reads 4096, 4096 and 1808 bytes. The rewound stream goes through the
        /// security handler with num and gen, and the result is returned only if it is a
        /// PDFBlockStream, otherwise null.
        /// </summary>
        internal PDFBlockStream DisposeMemory(int length, int num, int gen, PDFSecurityHandler security, byte[] buffer)
        {
            int bytes_read = 0, to_read = 0;
            PDFBlockStream stream = new PDFBlockStream();
            PDFStream isin = source;

            do
            {
                to_read = buffer.Length < length ? buffer.Length : length;
                bytes_read = isin.Read(buffer, 0, to_read);
                stream.Write(buffer, 0, bytes_read);
                length -= bytes_read;

                if (length <= 0)
                    break;

            } while (to_read == bytes_read);

            stream.Position = 0;

            stream = security.CloseBitmap((Stream)stream, num, gen) as PDFBlockStream;

            return stream;
        }
    }
}
