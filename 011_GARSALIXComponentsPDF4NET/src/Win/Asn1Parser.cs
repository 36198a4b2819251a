/*
 * Decodes BER/DER-encoded bytes into ASN.1 trees in two ways. ParseNodes builds a raw Asn1Node
 * tree and descends into constructed elements only up to a caller-given depth; BuildObjects then
 * turns that tree into typed Asn1Object instances, choosing each class from the tag. ParseObjects
 * goes straight from bytes to Asn1Object instances. It expands only sequences, sets and
 * context-specific elements, and keeps every other element as its raw encoded bytes. All paths
 * share ReadLength and ReadBigEndianInt, which read header fields big-endian and reject lengths
 * that run past the available data.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class Asn1Parser
    {
        /// <summary>
        /// maxDepth counts levels. A value of 0 returns an empty list, 1 returns only the top-level
        /// elements with empty Children, and each extra level expands one more layer of constructed
        /// elements.
        /// </summary>
        internal static List<Asn1Node> ParseNodes(byte[] data, int maxDepth)
        {
            List<Asn1Node> result = new List<Asn1Node>();
            ParseNodes(data, result, 0, maxDepth);
            return result;
        }

        private static void ParseNodes(byte[] data, List<Asn1Node> nodes, int depth, int maxDepth)
        {
            if(depth >= maxDepth) return;

            // i walks through the bytes while start marks the first byte of the current element,
            // so data[start..i) is the part of the element read so far.
            int i = 0;
            int start = 0;
            while (i < data.Length)
            {
                // Bit 0x20 of the first tag byte marks a constructed element. If the low five bits
                // are all set, the tag number continues in the following bytes, each with bit 0x80
                // set except the last.
                bool constructed = (data[i] & 32) != 0;
                if ((data[i] & 31) == 31)
                {
                    do
                    {
                        i++;
                        if (i >= data.Length) throw new ArgumentException("Invalid ASN.1 tag.");
                    }
                    while ((data[i] & 128) != 0);
                }
                // This steps past the last tag byte. The whole tag, of one or more bytes, is then
                // packed into one int, so 0x30 reads as 48 and a two-byte tag 0x9F 0x22 reads as
                // 0x9F22.
                i++;
                int tag = ReadBigEndianInt(data, start, i - start);

                // A zero tag byte ends parsing of this level, so anything after it in the buffer
                // is ignored.
                if (tag == 0)
                {
                    return;
                }

                // ReadLength moves i past the length bytes and checks that the length fits in
                // data; adding the length then puts i on the next element's first byte.
                int length = ReadLength(data, ref i, data.Length);
                i += length;
                byte[] encoded = new byte[i - start];
                Array.Copy(data, start, encoded, 0, i - start);

                // The content offset is the header size. For 30 03 02 01 05 the element spans 5
                // bytes and its length is 3, so the offset is 5 - 3 - 0 = 2.
                Asn1Node node = new Asn1Node(tag, length, i - length - start, encoded);
                nodes.Add(node);

                if (constructed)
                {
                    // Children are parsed from a copy of the content, so nested offsets are
                    // relative to that copy, and the depth check stops the recursion at maxDepth.
                    ParseNodes(node.Content, node.Children, depth + 1, maxDepth);
                }
                start = i;
            }
        }

        /// <summary>
        /// Reads a length field at i and advances i past it. A first byte with bit 0x80 clear is
        /// the length itself, so 0x05 gives 5. Otherwise its low five bits give how many big-endian
        /// length bytes follow, at most 4: 82 01 F4 gives count 2 and length 500, and i moves 3
        /// bytes. A lone 0x80 gives count 0 and so length 0. An ArgumentException is thrown when i
        /// is already at end, when the count is too large, or when the length is negative or
        /// exceeds the bytes left before end.
        /// </summary>
        private static int ReadLength(byte[] data, ref int i, int end)
        {
            if (i >= end) throw new ArgumentException("Invalid ASN.1 length.");
            if ((data[i] & 128) == 0) return data[i++];
            int count = data[i] & 31;
            if (count > 4 || count > end - i - 1) throw new ArgumentException("Invalid ASN.1 length.");
            int length = ReadBigEndianInt(data, i + 1, count);
            i += count + 1;
            if (length < 0 || length > end - i) throw new ArgumentException("Invalid ASN.1 length.");
            return length;
        }

        /// <summary>
        /// Each byte shifts the total left by 8, so {0x01, 0xF4} gives 500. A count of 0 gives 0,
        /// and a fourth byte of 0x80 or more makes the int negative.
        /// </summary>
        internal static int ReadBigEndianInt(byte[] data, int offset, int count)
        {
            int num = 0;
            for (int i = 0; i < count; i++)
            {
                num = (num << 8 | (int)data[offset + i]);
            }
            return num;
        }

        /// <summary>
        /// Parses the whole array. There is no depth argument, so the recursion goes as deep as the
        /// data nests.
        /// </summary>
        internal static List<Asn1Object> ParseObjects(byte[] data)
        {
            List<Asn1Object> result = new List<Asn1Object>();
            ParseObjects(data, 0, data.Length, result);
            return result;
        }

        /// <summary>
        /// Parses the elements in data[offset, offset + count) and appends them to objects. It
        /// recurses into the content range of containers without copying the bytes. The range is
        /// checked first so that every index used stays inside data.
        /// </summary>
        internal static void ParseObjects(byte[] data, int offset, int count, List<Asn1Object> objects)
        {
            if (offset < 0 || count < 0 || count > data.Length - offset) throw new ArgumentOutOfRangeException("count");
            int end = offset + count;
            int i = offset;
            int start = offset;
            while (i < end)
            {
                bool constructed = (data[i] & 32) != 0;
                if ((data[i] & 31) == 31)
                {
                    do
                    {
                        i++;
                        if (i >= end) throw new ArgumentException("Invalid ASN.1 tag.");
                    }
                    while ((data[i] & 128) != 0);
                }
                i++;
                // The constructed bit is cleared below so that Sequence and Set match by tag
                // number, while constructed still records whether to descend.
                Asn1Tag tag = (Asn1Tag)ReadBigEndianInt(data, start, i - start);

                if (constructed)
                {
                    tag &= ~Asn1Tag.ConstructedFlag;
                }

                int length = ReadLength(data, ref i, end);
                // contentStart is kept because i is moved past the content before the switch uses
                // it.
                int contentStart = i;
                i += length;

                switch (tag)
                {
                    case Asn1Tag.Sequence:

                        Asn1Sequence asn1Sequence = new Asn1Sequence();
                        objects.Add(asn1Sequence);

                        // A Sequence or Set without the constructed bit is still added, but it
                        // stays empty.
                        if (constructed)
                        {
                            ParseObjects(data, contentStart, length, asn1Sequence.ExtractPackage);
                        }
                        break;
                    case Asn1Tag.Set:

                        Asn1Set asn1Set = new Asn1Set();
                        objects.Add(asn1Set);

                        if (constructed)
                        {
                            ParseObjects(data, contentStart, length, asn1Set.ExtractPackage);
                        }
                        break;
                    default:
                        // Bit 0x80 is set for the context-specific and private classes. Only the
                        // low four bits of the tag are kept as its number, so [0] (0xA0) becomes 0
                        // and [3] (0xA3) becomes 3.
                        if (constructed && ((int)tag & 128) == 128)
                        {
                            Asn1ContextSpecificSequence asn1ContextSpecificSequence = new Asn1ContextSpecificSequence((int)tag & 15, true);
                            objects.Add(asn1ContextSpecificSequence);
                            ParseObjects(data, contentStart, length, asn1ContextSpecificSequence.ExtractPackage);
                        }
                        else
                        {
                            // Every other element, including any primitive one, is kept whole,
                            // with its tag and length bytes, from start to the end of its content.
                            byte[] array = new byte[i - start];
                            Array.Copy(data, start, array, 0, i - start);

                            Asn1EncodedData asn1EncodedData = new Asn1EncodedData(array);
                            objects.Add(asn1EncodedData);
                        }
                        break;
                }
                start = i;
            }
        }

        /// <summary>
        /// Converts a node tree from ParseNodes into Asn1Object instances appended to objects,
        /// recursing through Children. Nodes below the depth ParseNodes reached have no children,
        /// so their containers come out empty.
        /// </summary>
        internal static void BuildObjects(List<Asn1Node> nodes, IList<Asn1Object> objects)
        {
            int i = 0;
            while (i < nodes.Count)
            {
                int tagValue = nodes[i].Tag;
                bool constructed = (tagValue & 32) != 0;
                // When no class bits (0xC0) are set, only the low five bits are kept, which drops
                // the constructed bit: 0x30 becomes 16 and 0x02 stays 2. Tags of other classes
                // keep their full value.
                Asn1Tag tag = (Asn1Tag)((tagValue & 192) != 0 ? tagValue : tagValue & 31);

                if (constructed)
                {
                    switch (tag)
                    {
                        case Asn1Tag.Sequence:
                            Asn1Sequence asn1Sequence = new Asn1Sequence();
                            objects.Add(asn1Sequence);
                            BuildObjects(nodes[i].Children, asn1Sequence);
                            break;
                        case Asn1Tag.Set:
                            Asn1Set asn1Set = new Asn1Set();
                            objects.Add(asn1Set);
                            BuildObjects(nodes[i].Children, asn1Set);
                            break;
                        // Every constructed tag other than Sequence and Set, universal ones
                        // included, becomes a context-specific sequence that keeps the full tag
                        // value.
                        default:
                            Asn1ContextSpecificSequence asn1ContextSpecificSequence = new Asn1ContextSpecificSequence(tagValue, false);
                            objects.Add(asn1ContextSpecificSequence);
                            BuildObjects(nodes[i].Children, asn1ContextSpecificSequence);
                            break;
                    }
                }
                else
                {
                    switch (tag)
                    {
                        // Primitive types are built from a copy of the node's content bytes,
                        // without tag and length.
                        case Asn1Tag.Null:
                            Asn1Null item = new Asn1Null();
                            objects.Add(item);
                            break;
                        case Asn1Tag.ObjectIdentifier:
                            Asn1ObjectIdentifier item2 = new Asn1ObjectIdentifier(nodes[i].Content);
                            objects.Add(item2);
                            break;
                        case Asn1Tag.Integer:
                            Asn1Integer item3 = new Asn1Integer(nodes[i].Content);
                            objects.Add(item3);
                            break;
                        case Asn1Tag.Utf8String:
                            Asn1Utf8String item4 = new Asn1Utf8String(nodes[i].Content);
                            objects.Add(item4);
                            break;
                        case Asn1Tag.IA5String:
                            DerIA5String item5 = new DerIA5String(nodes[i].Content);
                            objects.Add(item5);
                            break;
                        case Asn1Tag.PrintableString:
                            Asn1PrintableString item6 = new Asn1PrintableString(nodes[i].Content);
                            objects.Add(item6);
                            break;
                        case Asn1Tag.Boolean:
                            GroupProvider item7 = new GroupProvider(nodes[i].Content);
                            objects.Add(item7);
                            break;
                        case Asn1Tag.UtcTime:
                            Asn1UtcTime item8 = new Asn1UtcTime(nodes[i].Content);
                            objects.Add(item8);
                            break;
                        case Asn1Tag.OctetString:
                            Asn1OctetString item9 = new Asn1OctetString(nodes[i].Content);
                            objects.Add(item9);
                            break;
                        case Asn1Tag.BitString:
                            Asn1BitString item10 = new Asn1BitString(nodes[i].Content);
                            objects.Add(item10);
                            break;
                        // Unlisted primitive tags keep the node's whole encoded bytes, header
                        // included.
                        default:
                            Asn1EncodedData asn1EncodedData = new Asn1EncodedData(nodes[i].EncodedData);
                            objects.Add(asn1EncodedData);
                            break;
                    }
                }
                i++;
            }
        }
 
    }
}
