/*
 * Parses ASN.1 bytes in two ways. JoinConnection walks the bytes into a tree of ProjectConverter
 * elements, copying each element's contents and recursing into constructed ones up to a depth
 * limit; UncheckAssembly then turns such a tree into Asn1Object instances. FreePciture instead
 * decodes straight from the source array into Asn1Object lists, using offset and length windows
 * rather than copies, and guards its recursion with an execution-stack check. Both parsers read
 * identifiers and lengths the same way, with ToggleFile packing byte runs into big-endian
 * integers.
 */
using System;
using System.Collections.Generic;
 

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TreeNodeSerializer
    {
        public TreeNodeSerializer()
        {
        }

        /// <summary>
        /// Returns the top-level elements of data; their children hang off each element's
        /// ConnectDisk list.
        /// </summary>
        internal static List<ProjectConverter> JoinConnection(byte[] data, int maxDepth)
        {
            List<ProjectConverter> tocList = new List<ProjectConverter>();
            JoinConnection(data, tocList, 0, maxDepth);
            return tocList;
        }

        private static void JoinConnection(byte[] data, List<ProjectConverter> elements, int depth, int maxDepth)
        {
            // maxDepth counts levels, so 0 yields an empty list and 1 keeps constructed elements
            // with empty child lists.
            if (depth >= maxDepth)
                return;

            // i scans forward; tagOffset marks where the current element's identifier starts, so i
            // - tagOffset measures header and element sizes.
            int i = 0, tagOffset = 0;
            while (i < data.Length)
            {
                // Bit 0x20 of the first identifier byte marks a constructed element whose contents
                // are themselves elements.
                bool isConstructed = (data[i] & 0x20) != 0;
                // Low five bits all set means the tag number continues in the following bytes;
                // each with bit 0x80 set is skipped, and the first without it ends the identifier.
                if ((data[i] & 0x1F) == 0x1F)
                    while ((data[++i] & 0x80) != 0) ;
                i++;
                // The identifier bytes are packed big-endian into one int, so 0x30 stays 0x30 and
                // the two bytes 0x9F 0x21 become 0x9F21.
                int tag = ToggleFile(data, tagOffset, i - tagOffset);
                // A zero identifier stops the scan, so trailing zero bytes end the list without an
                // error.
                if (tag == 0)
                    break;
                // Bit 0x80 of the length byte selects the long form, where its low bits give how
                // many length bytes follow: 0x82 0x01 0x00 gives size 256 and moves i three bytes,
                // while a short byte 0x05 gives size 5 and moves i one byte.
                bool isContentsMultiBytes = (data[i] & 0x80) != 0;
                int size = (isContentsMultiBytes) ? ToggleFile(data, i + 1, data[i] & 0x1F) : data[i];
                i = (isContentsMultiBytes) ? i + (data[i] & 0x1F) + 1 : i + 1;
                // Rejects lengths that went negative when packed into an int, or that run past the
                // end of data, before anything is copied.
                if (size < 0 || i > data.Length || size > data.Length - i)
                    throw new ArgumentException("Invalid ASN.1 element length.");
                i += size;
                // rawData gets the whole element, header and contents, and the contents start at i
                // - size - tagOffset, the header length; for 30 03 02 01 05 the tag is 0x30, size
                // 3, rawData five bytes and offset 2.
                byte[] pRawData = new byte[i - tagOffset];
                Array.Copy(data, tagOffset, pRawData, 0, i - tagOffset);
                ProjectConverter tocElm = new ProjectConverter(tag, size, i - size - tagOffset, pRawData);
                elements.Add(tocElm);

                // Children are parsed from a copy of the contents, so their offsets are relative
                // to that copy and the depth grows by one.
                if (isConstructed)
                    JoinConnection(tocElm.TestDeployment, tocElm.ConnectDisk, 
                        depth + 1, maxDepth);

                // The next sibling starts right after this element's contents.
                tagOffset = i;
            }
        }

        /// <summary>
        /// Packs count bytes from offset big-endian into an int: 0x01 0x00 gives 256 and count 0
        /// gives 0; with more than four bytes the earliest ones are shifted out.
        /// </summary>
        internal static int ToggleFile(byte[] data, int offset, int count)
        {
            int result = 0;

            for (int i = 0; i < count; i++)
                result = (result << 8) | data[offset + i];

            return result;
        }

        /// <summary>
        /// Decodes the whole array as a run of sibling elements at the top level.
        /// </summary>
        internal static System.Collections.Generic.List<GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object> FreePciture(byte[] data)
        {
            System.Collections.Generic.List<GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object> list = new System.Collections.Generic.List<GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object>();

            FreePciture(data, 0, data.Length, list);

            return list;
        }

        /// <summary>
        /// Appends the elements found in data from offset for length bytes to objects, recursing
        /// into containers with their contents window in the same array, so only elements stored as
        /// encoded data get copied.
        /// </summary>
        internal static void FreePciture(byte[] data, int offset, int length, System.Collections.Generic.List<GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object> objects)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly used up, since
            // the nesting depth here comes only from the input.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            // startIndex scans; tagOffset marks the start of the current element's identifier.
            int startIndex = offset;
            int tagOffset = offset;
            while (startIndex < (offset + length))
            {
                bool isContructionType = (data[startIndex] & 0x20) != 0;
                if ((data[startIndex] & 0x1F) == 0x1F)
                    while ((data[++startIndex] & 0x80) != 0) ;
                startIndex++;
                GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag asn1Tag = (GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag)ToggleFile(data, tagOffset, startIndex - tagOffset);
                // Clearing the constructed bit lets constructed and primitive forms share one tag
                // value, so 0x30 becomes 0x10.
                if (isContructionType)
                    asn1Tag = (GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag)((int)asn1Tag & ~0x20);
                bool isLongForm = (data[startIndex] & 0x80) != 0;
                int lengthCode = (isLongForm) ? ToggleFile(data, startIndex + 1, data[startIndex] & 0x1F) : data[startIndex];
                startIndex = (isLongForm) ? startIndex + (data[startIndex] & 0x1F) + 1 : startIndex + 1;
                // Lengths are checked against the end of the whole array, not against the window
                // being parsed.
                if (lengthCode < 0 || startIndex > data.Length || lengthCode > data.Length - startIndex)
                    throw new ArgumentException("Invalid ASN.1 element length.");

                // curIndex keeps where the contents begin while startIndex moves past them to the
                // next sibling.
                int curIndex = startIndex;
                startIndex = startIndex + lengthCode;

                switch (asn1Tag)
                {
                    case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Sequence:
                        GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Sequence seq = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Sequence();
                        objects.Add(seq);
                        // A Sequence or Set whose constructed bit is clear is added with no
                        // children.
                        if (isContructionType)
                            FreePciture(data, curIndex, lengthCode, seq.ClonePackage);
                        break;
                    case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Set:
                        GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Set adn1Set = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Set();
                        objects.Add(adn1Set);
                        if (isContructionType)
                            FreePciture(data, curIndex, lengthCode, adn1Set.ClonePackage);
                        break;
                    default:
                        // Constructed elements with bit 0x80 set in the packed tag, such as 0xA0,
                        // become context-specific sequences; 0xA0 is 0x80 after clearing 0x20 and
                        // gives tag number 0 from its low four bits.
                        if (isContructionType && ((int)asn1Tag & 0x80) == 0x80)
                        {
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ContextSpecificSequence adn1Seq = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ContextSpecificSequence((int)asn1Tag & 0xf, true);
                            objects.Add(adn1Seq);
                            FreePciture(data, curIndex, lengthCode, adn1Seq.ClonePackage);
                        }
                        else
                        {
                            // Everything else, including constructed elements that missed the case
                            // above, keeps its full encoded bytes from tagOffset to startIndex,
                            // header included, without further decoding.
                            byte[] plainData = new byte[startIndex - tagOffset];
                            Array.Copy(data, tagOffset, plainData, 0, startIndex - tagOffset);
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1EncodedData encodeddata = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1EncodedData(plainData);
                            objects.Add(encodeddata);
                        }
                        break;
                }
                // The next sibling's identifier starts where this element's contents end.
                tagOffset = startIndex;
            }
        }

        /// <summary>
        /// Maps a tree from JoinConnection to typed objects, recursing into children of constructed
        /// elements. Primitive elements outside the universal class are kept as encoded bytes;
        /// otherwise only the low five bits of the packed tag pick the type.
        /// </summary>
        internal static void UncheckAssembly(System.Collections.Generic.List<ProjectConverter> elements, System.Collections.Generic.IList<GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Object> objects)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                int tag = elements[i].ConnectAssistant;
                // Both tests read only the low byte of the packed tag; for the one-byte identifier
                // 0x30 this gives constructed and type 0x10.
                bool isConstructed = (tag & 0x20) != 0;
                GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag asn1Tag = (GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag)(tag & 0x1F);
                if (isConstructed)
                {
                    switch (asn1Tag)
                    {
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Sequence:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Sequence seq = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Sequence();
                            objects.Add(seq);
                            // Each container object is passed as the target list for its children,
                            // so these container types must convert to IList of Asn1Object.
                            UncheckAssembly(elements[i].ConnectDisk, seq);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Set:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Set adn1Set = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Set();
                            objects.Add(adn1Set);
                            UncheckAssembly(elements[i].ConnectDisk, adn1Set);
                            break;
                        default:
                            // Unlike FreePciture, this passes the whole packed tag and false
                            // rather than the low four bits and true.
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ContextSpecificSequence adn1Seq = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ContextSpecificSequence(tag, false);
                            objects.Add(adn1Seq);
                            UncheckAssembly(elements[i].ConnectDisk, adn1Seq);
                            break;
                    }
                }
                else if ((elements[i].ClearDatabase[0] & 0xC0) != 0)
                {
                    // Primitive elements outside the universal class keep their complete encoded bytes.
                    objects.Add(new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1EncodedData(elements[i].ClearDatabase));
                }
                else
                {
                    // Universal primitives build typed values from a new copy of the contents
                    // only, with the header left out.
                    switch (asn1Tag)
                    {
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Null:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Null asn1Null = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Null();
                            objects.Add(asn1Null);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.ObjectIdentifier:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ObjectIdentifier asn1ObjectIdentifier = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1ObjectIdentifier(elements[i].TestDeployment);
                            objects.Add(asn1ObjectIdentifier);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Integer:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Integer adn1Int = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Integer(elements[i].TestDeployment);
                            objects.Add(adn1Int);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Utf8String:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Utf8String asn1String = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Utf8String(elements[i].TestDeployment);
                            objects.Add(asn1String);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.IA5String:
                            ActionOptions oldAsn1String = new ActionOptions(elements[i].TestDeployment);
                            objects.Add(oldAsn1String);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.PrintableString:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1PrintableString adn1PrintableStr = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1PrintableString(elements[i].TestDeployment);
                            objects.Add(adn1PrintableStr);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.Boolean:
                            Queue asn1Bool = new Queue(elements[i].TestDeployment);
                            objects.Add(asn1Bool);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.UtcTime:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1UtcTime adn1Time = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1UtcTime(elements[i].TestDeployment);
                            objects.Add(adn1Time);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.OctetString:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1OctetString asn1OctetString = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1OctetString(elements[i].TestDeployment);
                            objects.Add(asn1OctetString);
                            break;
                        case GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1Tag.BitString:
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1BitString asn1BitString = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1BitString(elements[i].TestDeployment);
                            objects.Add(asn1BitString);
                            break;
                        default:
                            // Unlisted universal tags keep the full encoded element, as the
                            // non-universal branch does.
                            GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1EncodedData encodedData = new GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1.Asn1EncodedData(elements[i].ClearDatabase);
                            objects.Add(encodedData);
                            break;
                    }
                }
            }
        }
    }
}
