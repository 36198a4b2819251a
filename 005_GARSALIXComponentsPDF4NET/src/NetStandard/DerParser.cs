/*
 * Decodes DER bytes into ASN.1 objects by two routes. In the first, ParseNodes splits the input
 * into a tree of DerNode entries, each holding a copy of its complete tag-length-value bytes, and
 * recurses into constructed ones; ResolvePartition then turns that tree into typed objects such as
 * integers, strings and time values. In the second, DecodeObjects works directly on offsets within
 * one array and only tells apart sequences, sets and context-specific containers, keeping every
 * other element as raw encoded bytes. Both routes share DecodeInt for tag and length bytes, and
 * DecodeLength, which throws ArgumentException on truncated or oversized lengths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.NetStandard
{

    /// <summary>
    /// One decoded element: buffer holds its whole encoding, and offset and length locate the
    /// content inside that buffer.
    /// </summary>
    class DerNode
    {
        int opt_type;
        int offset;
        int length;
        byte[] buffer;
        List<DerNode> nodes;

        internal DerNode(int a_type, int o_length, int o_offset, byte[] o_buff)
        {
            this.opt_type = a_type;
            this.offset = o_offset;
            this.length = o_length;
            this.buffer = o_buff;
            nodes = new List<DerNode>();
        }

        internal int Tag
        {
            get { return opt_type; }
        }

        internal byte[] Encoded
        {
            get { return buffer; }
        }

        internal byte[] Content
        {
            get
            {
                // A new copy is made on each call, so callers may keep or change the returned
                // array.
                byte[] condBytes = new byte[length];
                System.Array.Copy(buffer, offset, condBytes, 0, length);
                return condBytes;
            }
        }

        internal List<DerNode> Children
        {
            get
            {
                return nodes;
            }
        }
    }

    class DerParser
    {
        /// <summary>
        /// The length argument is compared with the nesting level, so it acts as a depth limit: 0
        /// yields an empty list, and 1 parses only the top-level elements.
        /// </summary>
        internal static List<DerNode> ParseNodes(byte[] bytes, int length)
        {
            List<DerNode> nodes = new List<DerNode>();
            ParseNodes(bytes, nodes, 0, length);
            return nodes;
        }

        private static void ParseNodes(byte[] bytes, List<DerNode> nodes, int level, int length)
        {
            if (level >= length)
            {
                return;
            }
            // offset is the read cursor and offset2 the start of the current element; each
            // recursion gets a fresh content array, so both start at zero.
            int offset = 0;
            int offset2 = 0;
            while (offset < bytes.Length)
            {
                // Bit 0x20 marks a constructed element, whose content is parsed again as child
                // elements.
                bool hasChild = (bytes[offset] & 0x20) != 0;
                // When the low five bits are all set, the tag spans several bytes: the following
                // bytes belong to the tag for as long as their 0x80 bit is set.
                if ((bytes[offset] & 0x1f) == 31)
                {
                    while ((bytes[++offset] & 0x80) != 0) ;
                }
                offset++;
                // All tag bytes are combined into one integer, so the one-byte tag 0x30 gives 48.
                int tagType = DecodeInt(bytes, offset2, offset - offset2);
                // A zero tag ends parsing at this level, so a zero byte and anything after it at
                // this level are not parsed.
                if (tagType == 0)
                {
                    return;
                }
                // This advances offset past the length bytes and throws if the content would run
                // past the array.
                int len = DecodeLength(bytes, ref offset, bytes.Length);
                offset += len;
                byte[] buff = new byte[offset - offset2];
                Array.Copy(bytes, offset2, buff, 0, offset - offset2);
                // Trace for 30 03 02 01 05: the tag is 0x30, len is 3, offset moves to 5, buff
                // holds all 5 bytes, and the content starts at 5 - 3 - 0 = 2. Recursing on 02 01
                // 05 then yields one child with tag 2 and content 05.
                DerNode node = new DerNode(tagType, len, offset - len - offset2, buff);
                nodes.Add(node);
                if (hasChild)
                {
                    ParseNodes(node.Content, node.Children, level + 1, length);
                }
                // The next element starts where this one ended.
                offset2 = offset;
            }
        }

        /// <summary>
        /// Decodes an integer from the specified byte array
        /// </summary>
        /// <param name="bytes">The input byte array</param>
        /// <param name="offset">The byte offset which contains the integer</param>
        /// <param name="length">The length in bytes of the integer</param>
        /// <returns></returns>
        internal static int DecodeInt(byte[] bytes, int offset, int length)
        {
            int res = 0;
            for (int i = 0; i < length; i++)
            {
                // Big-endian: each byte shifts the earlier ones up by 8 bits, so 01 00 gives 256,
                // and a zero length gives 0.
                res = (res << 8) + (bytes[offset + i] & 0xff);
            }
            return res;
        }

        // reads the length octets at offset, advances offset past them and checks that the content fits before end
        private static int DecodeLength(byte[] bytes, ref int offset, int end)
        {
            // The content must end before both end and the array's real size, whichever is
            // smaller.
            int limit = Math.Min(end, bytes.Length);
            if (offset < 0 || offset >= limit)
            {
                throw new ArgumentException("Truncated ASN.1 data.");
            }
            int len;
            if ((bytes[offset] & 0x80) != 0)
            {
                // Long form: the low five bits give how many length bytes follow, and more than 4
                // would not fit an int.
                int count = bytes[offset] & 0x1f;
                if (count > 4 || count > limit - offset - 1)
                {
                    throw new ArgumentException("Invalid ASN.1 length.");
                }
                // For 82 01 00 this reads count 2 and len 256, and moves offset on by 3 bytes. A
                // first byte of 0x80 gives count 0 and so len 0.
                len = DecodeInt(bytes, offset + 1, count);
                offset = offset + count + 1;
            }
            else
            {
                // Short form: the byte itself is the length, from 0 to 127.
                len = bytes[offset];
                offset = offset + 1;
            }
            // A four-byte length with its top bit set comes out negative from DecodeInt and is
            // rejected here, along with any length too long for the remaining data.
            if (len < 0 || len > limit - offset)
            {
                throw new ArgumentException("Invalid ASN.1 length.");
            }
            return len;
        }

        // decodes a list of ASN.1 objects from the specified byte array
        internal static List<Asn1Object> DecodeObjects(byte[] bytes)
        {
            List<Asn1Object> list = new List<Asn1Object>();
            DecodeObjects(bytes, 0, bytes.Length, list);
            return list;
        }

        /// <summary>
        /// Decodes a list of ASN.1 objects from the input byte array
        /// </summary>
        /// <param name="bytes">The input byte array</param>
        /// <param name="offset">Start-offset at which to decode the objects</param>
        /// <param name="length">The lenght in bytes to decode from the input byte array</param>
        /// <param name="items">The output List of Asn1Objects</param>
        internal static void DecodeObjects(byte[] bytes, int offset, int length, List<Asn1Object> items)
        {
            int offset2 = 0;
            // offset marks the start of the current element and offset2 is the read cursor; end is
            // exclusive.
            int end = offset + length;
            for (offset2 = offset; offset2 < end; )
            {
                bool hasChild = (bytes[offset2] & 0x20) != 0;
                if ((bytes[offset2] & 0x1f) == 31)
                {
                    while ((bytes[++offset2] & 0x80) != 0) ;
                }
                offset2++;

                // The tag is read from the element start up to the cursor, so it covers every tag
                // byte.
                Asn1Tag tag = (Asn1Tag)DecodeInt(bytes, offset, offset2 - offset);

                if (hasChild)
                {
                    // The constructed bit is cleared so the switch can match Sequence and Set; it
                    // is the same bit that Asn1Sequence.ResolveDisk adds back when writing.
                    tag &= (Asn1Tag)(~0x20);
                }

                int len = DecodeLength(bytes, ref offset2, end);
                int dataOffset = offset2;
                offset2 = offset2 + len;

                switch (tag)
                {
                    case Asn1Tag.Sequence:
                        {
                            Asn1Sequence seq = new Asn1Sequence();
                            // The container is added before its children are decoded into its live
                            // list; a Sequence or Set tag without the constructed bit gives an
                            // empty container.
                            items.Add(seq);
                            if (hasChild)
                            {
                                DecodeObjects(bytes, dataOffset, len, seq.ConnectResource);
                            }
                        }
                        break;
                    case Asn1Tag.Set:
                        {
                            Asn1Set set = new Asn1Set();
                            items.Add(set);
                            if (hasChild)
                            {
                                DecodeObjects(bytes, dataOffset, len, set.ConnectResource);
                            }
                        }
                        break;
                    default:
                        {
                            // Constructed elements with bit 0x80 set become context-specific
                            // containers, numbered by the low four bits of the tag.
                            if (hasChild && ((tag & (Asn1Tag)0x80) == (Asn1Tag)0x80))
                            {
                                Asn1ContextSpecificSequence cso = new Asn1ContextSpecificSequence((int)tag & 0xf, true);
                                items.Add(cso);
                                DecodeObjects(bytes, dataOffset, len, cso.ConnectResource);
                            }
                            else
                            {
                                // Anything else keeps its complete tag, length and content bytes,
                                // from the element start to the end of its content.
                                byte[] data = new byte[offset2 - offset];
                                Array.Copy(bytes, offset, data, 0, offset2 - offset);
                                Asn1EncodedData ed = new Asn1EncodedData(data);
                                items.Add(ed);
                            }
                        }
                        break;
                }
                offset = offset2;
            }
        }

        // linking nodes
        internal static void ResolvePartition(List<DerNode> nodes, IList<Asn1Object> list)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                int tag = nodes[i].Tag;
                // Constructed elements are handled first. Of the rest, any tag above 0x3f keeps
                // its full encoding, including multi-byte tags that ParseNodes combined into one
                // larger value.
                bool hasChild = (tag & 0x20) != 0;
                // Only the low five bits choose the type, so constructed context-specific and
                // application tags map onto universal numbers.
                Asn1Tag asntag = (Asn1Tag)(tag & 0x1f);
                if (hasChild)
                {
                    switch (asntag)
                    {
                        case Asn1Tag.Sequence:
                            {
                                Asn1Sequence seq = new Asn1Sequence();
                                list.Add(seq);
                                ResolvePartition(nodes[i].Children, seq);
                            }
                            break;
                        case Asn1Tag.Set:
                            {
                                Asn1Set set = new Asn1Set();
                                list.Add(set);
                                ResolvePartition(nodes[i].Children, set);
                            }
                            break;
                        default:
                            {
                                // Here the container gets the full tag value and false, unlike
                                // DecodeObjects, which passes the low four bits and true.
                                Asn1ContextSpecificSequence cos = new Asn1ContextSpecificSequence(tag, false);
                                list.Add(cos);
                                ResolvePartition(nodes[i].Children, cos);
                            }
                            break;
                    }
                }
                else if (tag > 0x3f)
                {
                    // Primitive tags outside the universal class keep the full TLV bytes.
                    Asn1EncodedData ced = new Asn1EncodedData(nodes[i].Encoded);
                    list.Add(ced);
                }
                else
                {
                    // Universal primitives are built from a fresh copy of their content bytes,
                    // except Null, which uses none, and unknown tags, which keep the whole
                    // encoding.
                    switch (asntag)
                    {
                        case Asn1Tag.Null:
                            {
                                Asn1Null asn1null = new Asn1Null();
                                list.Add(asn1null);
                            }
                            break;
                        case Asn1Tag.ObjectIdentifier:
                            {
                                Asn1ObjectIdentifier oid = new Asn1ObjectIdentifier(nodes[i].Content);
                                list.Add(oid);
                            }
                            break;
                        case Asn1Tag.Integer:
                            {
                                Asn1Integer integer = new Asn1Integer(nodes[i].Content);
                                list.Add(integer);
                            }
                            break;
                        case Asn1Tag.Utf8String:
                            {
                                Asn1Utf8String utf8 = new Asn1Utf8String(nodes[i].Content);
                                list.Add(utf8);
                            }
                            break;
                        case Asn1Tag.IA5String:
                            {
                                ResourceManager ia5 = new ResourceManager(nodes[i].Content);
                                list.Add(ia5);
                            }
                            break;
                        case Asn1Tag.PrintableString:
                            {
                                Asn1PrintableString printabletr = new Asn1PrintableString(nodes[i].Content);
                                list.Add(printabletr);
                            }
                            break;
                        case Asn1Tag.Boolean:
                            {
                                ActivatorResolver boolean = new ActivatorResolver(nodes[i].Content);
                                list.Add(boolean);
                            }
                            break;
                        case Asn1Tag.UtcTime:
                            {
                                Asn1UtcTime utct = new Asn1UtcTime(nodes[i].Content);
                                list.Add(utct);
                            }
                            break;
                        case Asn1Tag.OctetString:
                            {
                                Asn1OctetString ots = new Asn1OctetString(nodes[i].Content);
                                list.Add(ots);
                            }
                            break;
                        case Asn1Tag.BitString:
                            {
                                Asn1BitString bs = new Asn1BitString(nodes[i].Content);
                                list.Add(bs);
                            }
                            break;
                        default:
                            {
                                Asn1EncodedData ed = new Asn1EncodedData(nodes[i].Encoded);
                                list.Add(ed);
                            }
                            break;
                    }
                }
            }
        }
    }
}
