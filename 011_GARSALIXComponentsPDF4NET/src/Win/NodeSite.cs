/*
 * Parses BER/DER-style tag-length-value bytes into object trees in two ways. IncreaseForm splits
 * the bytes into ClientStack nodes, copying each element and recursing into constructed ones up to
 * a depth limit; RegisterPath then maps that node tree onto Asn1Object types by tag. UpdateLine
 * does a single pass straight into Asn1Object lists, building containers only for sequences, sets
 * and constructed context-specific elements and wrapping everything else as raw encoded bytes.
 * Both parsers rely on ReadLength to read and check length fields and on EnableReference to fold
 * bytes big-endian into an Int32.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class NodeSite
    {

        public NodeSite()
        {
        }

        /// <summary>
        /// Depth starts at 0, so a maxDepth of 1 yields only top-level nodes with empty child
        /// lists, and a maxDepth of 0 or less yields an empty list.
        /// </summary>
        internal static List<ClientStack> IncreaseForm(Byte[] data, Int32 maxDepth)
        {
            List<ClientStack> result =
              new List<ClientStack>();
            IncreaseForm(data, result, 0, maxDepth);

            return result;
        }

        private static void IncreaseForm(Byte[] data, List<ClientStack> nodes, Int32 depth, Int32 maxDepth)
        {
            // Stops recursion, so nodes deeper than maxDepth keep no children.
            if (depth >= maxDepth)
            {
                return;
            }
            Int32 position = 0;
            // start marks the first identifier byte of the current element, so start..position
            // spans the tag bytes and later the whole element.
            Int32 start = 0;
            while (position < data.Length)
            {
                // Bit 0x20 of the first identifier byte marks a constructed element, whose
                // contents are further elements.
                Boolean constructed = (data[position] & 0x20) != 0;

                // All five low bits set means the tag number continues in the following bytes; the
                // loop skips each byte with its high bit set and stops on the last one, which the
                // increment below steps past.
                if ((data[position] & 0x1f) == 0x1f)
                {
                    // Multibyte tag, jump bytes  
                    do
                    {
                        position++;
                    } while (position < data.Length && (data[position] & 0x80) != 0);
                    if (position >= data.Length)
                    {
                        throw new ArgumentException("Encoded data is truncated.");
                    }
                }

                position++;

                // Identifier bytes fold big-endian, e.g. 0x30 gives 48 and 0x9F 0x22 gives 0x9F22.
                // A zero identifier byte ends parsing at this level, and any bytes after it are
                // ignored.
                Int32 tag = EnableReference(data, start, position - start);
                if (tag == 0)
                {
                    return;
                }

                // Advances position past the length field and guarantees the contents fit inside
                // data before position jumps over them.
                Int32 length = ReadLength(data, ref position, data.Length);
                position += length;

                // The copy holds the whole element: identifier, length field and contents.
                Byte[] encoded = new Byte[position - start];
                Array.Copy(data, start, encoded, 0, position - start);

                // Contents offset within the copy is its size minus the contents length; for 30 03
                // 02 01 05, position is 5, length 3 and start 0, giving offset 2.
                ClientStack node = new ClientStack(tag, length, position - length - start, encoded);
                nodes.Add(node);
                // ReduceWindow hands the recursion a fresh copy of the contents, so child offsets
                // are relative to that copy.
                if (constructed)
                {
                    // Recursive decode
                    IncreaseForm(node.ReduceWindow, node.AllocateBuilder, depth + 1, maxDepth);
                }

                start = position;

            }

        }


        /// <summary>
        /// Reads a length field at position and moves position to the first contents byte.
        /// </summary>
        private static Int32 ReadLength(Byte[] data, ref Int32 position, Int32 end)
        {
            if (position >= end)
            {
                throw new ArgumentException("Encoded data is truncated.");
            }
            // A first byte below 0x80 is itself the length; otherwise its low five bits give how
            // many length bytes follow.
            Boolean longForm = (data[position] & 0x80) != 0; // longForm: is multi-byte input length?
            Int32 lengthBytes = longForm ? (data[position] & 0x1f) : 0;
            // More than four length bytes could not fit an Int32, and the length bytes must lie
            // before end.
            if (lengthBytes > 4 || lengthBytes > end - position - 1)
            {
                throw new ArgumentException("Invalid encoded length.");
            }
            // For 82 01 00 this reads two bytes, giving 256, and position advances by three.
            Int32 length = longForm ? EnableReference(data, position + 1, lengthBytes) : data[position];
            position += lengthBytes + 1;
            // A four-byte length with the top bit set folds to a negative Int32, which is rejected
            // here along with any length running past end.
            if (length < 0 || length > end - position)
            {
                throw new ArgumentException("Invalid encoded length.");
            }
            return length;
        }

        /// <summary>
        /// Folds count bytes big-endian; a count of 0 returns 0, and with more than four bytes the
        /// earliest ones are shifted out of the Int32.
        /// </summary>
        internal static Int32 EnableReference(Byte[] data, Int32 offset, Int32 count)
        {
            Int32 result = 0;
            for (Int32 i = 0; i < count; i++)
            {
                result = result << 8 | data[offset + i];
            }
            return result;
        }

        internal static List<Asn1Object> UpdateLine(Byte[] data)
        {
            List<Asn1Object> result =
              new List<Asn1Object>();

            UpdateLine(data, 0, data.Length,
              result);
            return result;
        }

        internal static void UpdateLine(Byte[] data,
          Int32 offset, Int32 count, List<Asn1Object> result)
        {
            // Written as offset > Length - count so the check cannot overflow the way offset +
            // count could.
            if (offset < 0 || count < 0 || offset > data.Length - count)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            Int32 end = offset + count;
            Int32 position = offset;
            Int32 start = offset;
            while (position < end)
            {
                Boolean constructed = (data[position] & 0x20) != 0;

                if ((data[position] & 0x1f) == 0x1f)
                {
                    // Multibyte tag, jump bytes  
                    do
                    {
                        position++;
                    } while (position < end && (data[position] & 0x80) != 0);
                    if (position >= end)
                    {
                        throw new ArgumentException("Encoded data is truncated.");
                    }
                }

                position++;
                Asn1Tag tag = (Asn1Tag)EnableReference(data, start, position - start);

                if (constructed)
                {
                    // The tag is compared with the constructed bit removed, while the flag itself
                    // is kept in constructed.
                    tag &= (Asn1Tag)~0x20;
                }

                Int32 length = ReadLength(data, ref position, end);
                // contentStart is saved before position jumps past the contents, so the recursive
                // call parses exactly the contents range.
                Int32 contentStart = position;
                position += length;

                switch (tag)
                {
                    case Asn1Tag.Sequence:
                        Asn1Sequence sequence = new Asn1Sequence();
                        result.Add(sequence);
                        // A sequence or set encoded as primitive is still added, but empty, and
                        // its contents are skipped.
                        if (constructed)
                        {
                            UpdateLine(data, contentStart, length, sequence.BuildImage);
                        }
                        break;


                    case Asn1Tag.Set:
                        Asn1Set set = new Asn1Set();
                        result.Add(set);
                        if (constructed)
                        {
                            UpdateLine(data, contentStart, length, set.BuildImage);
                        }
                        break;


                    default:
                        // Constructed elements with bit 0x80 set become context-specific
                        // containers whose number is the low four bits; A0 leaves 0x80 after
                        // clearing 0x20 and gives number 0.
                        if (constructed && ((tag & (Asn1Tag)0x80) == (Asn1Tag)0x80))
                        {
                            Asn1ContextSpecificSequence contextSequence =
                              new Asn1ContextSpecificSequence((Int32)tag & 0x0f, true);
                            result.Add(contextSequence);
                            UpdateLine(data, contentStart, length, contextSequence.BuildImage);
                        }
                        else
                        {
                            // All other elements keep their full encoding from start to position.
                            Byte[] encoded = new Byte[position - start];
                            Array.Copy(data, start, encoded, 0, position - start);
                            Asn1EncodedData encodedData = new Asn1EncodedData(encoded);
                            result.Add(encodedData);
                        }
                        break;

                }

                start = position;
            }

        }

        /// <summary>
        /// Converts the ClientStack trees from IncreaseForm, appending children directly into each
        /// new container object, which is itself the list passed to the recursion.
        /// </summary>
        internal static void RegisterPath(List<ClientStack> nodes, IList<Asn1Object> result)
        {
            for (Int32 i = 0; i < nodes.Count; i++)
            {
                Int32 tagValue = nodes[i].SortIcon;
                Boolean constructed = (tagValue & 0x20) != 0;
                // Only the constructed bit is cleared, so multibyte tags and non-universal classes
                // fall to the default case here.
                Asn1Tag tag = (Asn1Tag)(tagValue & ~0x20);

                // A constructed node cut off by maxDepth has no children and becomes an empty
                // container.
                if (constructed)
                {
                    switch (tag)
                    {
                        case Asn1Tag.Sequence:
                            Asn1Sequence sequence = new Asn1Sequence();
                            result.Add(sequence);
                            RegisterPath(nodes[i].AllocateBuilder, sequence);
                            break;


                        case Asn1Tag.Set:
                            Asn1Set set = new Asn1Set();
                            result.Add(set);
                            RegisterPath(nodes[i].AllocateBuilder, set);
                            break;


                        // Unlike UpdateLine, this passes the whole tag value and false rather than
                        // the low four bits and true.
                        default:
                            Asn1ContextSpecificSequence contextSequence =
                              new Asn1ContextSpecificSequence(tagValue, false);
                            result.Add(contextSequence);
                            RegisterPath(nodes[i].AllocateBuilder, contextSequence);
                            break;

                    }
                }
                else
                {
                    // Each recognised primitive type is built from a fresh copy of just its
                    // contents bytes.
                    switch (tag)
                    {
                        case Asn1Tag.Null:
                            Asn1Null nullValue = new Asn1Null();
                            result.Add(nullValue);
                            break;


                        case Asn1Tag.ObjectIdentifier:
                            Asn1ObjectIdentifier objectIdentifier = new Asn1ObjectIdentifier(nodes[i].ReduceWindow);
                            result.Add(objectIdentifier);
                            break;


                        case Asn1Tag.Integer:
                            Asn1Integer integer = new Asn1Integer(nodes[i].ReduceWindow);
                            result.Add(integer);
                            break;


                        case Asn1Tag.Utf8String:
                            Asn1Utf8String utf8String = new Asn1Utf8String(nodes[i].ReduceWindow);
                            result.Add(utf8String);
                            break;


                        case Asn1Tag.IA5String:
                            DeviceCollection ia5String = new DeviceCollection(nodes[i].ReduceWindow);
                            result.Add(ia5String);
                            break;


                        case Asn1Tag.PrintableString:
                            Asn1PrintableString printableString = new Asn1PrintableString(nodes[i].ReduceWindow);
                            result.Add(printableString);
                            break;


                        case Asn1Tag.Boolean:
                            AspectOptions booleanValue = new AspectOptions(nodes[i].ReduceWindow);
                            result.Add(booleanValue);
                            break;


                        case Asn1Tag.UtcTime:
                            Asn1UtcTime utcTime = new Asn1UtcTime(nodes[i].ReduceWindow);
                            result.Add(utcTime);
                            break;


                        case Asn1Tag.OctetString:
                            Asn1OctetString octetString = new Asn1OctetString(nodes[i].ReduceWindow);
                            result.Add(octetString);
                            break;


                        case Asn1Tag.BitString:
                            Asn1BitString bitString = new Asn1BitString(nodes[i].ReduceWindow);
                            result.Add(bitString);
                            break;


                        // Unrecognised tags, including multibyte ones, keep the whole encoded
                        // element, tag and length field included.
                        default:
                            Asn1EncodedData encodedData = new Asn1EncodedData(nodes[i].RebuildControl);
                            result.Add(encodedData);
                            break;

                    }
                }
            }

        }
    } // Class
} // Namespace
