/*
 * Parses a byte buffer of type-length-value records in two ways. ExtractControl builds a tree of
 * NodeSerializer records, recursing into constructed records up to a depth limit, and ToggleDialog
 * then turns that record tree into typed TreeNodeFactory nodes. RebuildToolbar goes straight from
 * bytes to TreeNodeFactory nodes. Both parsers read a type of one or more bytes and a short-form
 * or long-form length, then check that length against the remaining bytes before taking the value.
 * SearchFile does the byte-to-integer reads.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GARSALIX.Applications.PDFXplorer
{
    class TlvParser
    {
        /// <summary>
        /// Starts at a depth taken from a QueueHelper constant and returns the top-level records;
        /// windowAvailable is the depth limit passed down to every level.
        /// </summary>
        internal static List<NodeSerializer> ExtractControl(byte[] keywordsID, int windowAvailable)
        {
            List<NodeSerializer> records = new List<NodeSerializer>();
            ExtractControl(keywordsID, records, QueueHelper.SearchFile(47565), windowAvailable);
            return records;
        }

        private static void ExtractControl(byte[] keywordsID, List<NodeSerializer> windowAvailable, int firstCategory, int lastHandler)
        {
            // Returns without adding records once the depth comparison matches a QueueHelper
            // constant; each nested call raises the depth by a constant.
            if ((firstCategory < lastHandler ? 1 : 0) == QueueHelper.SearchFile(47569))
            {
                return;
            }
            // Each pass reads one record from position; the loop's step clause moves start to the
            // end of the record just read.
            for (int position = QueueHelper.SearchFile(47573), start = QueueHelper.SearchFile(47577); position < keywordsID.Length; start = position)
            {
                // Two bit tests on the first type byte: one marks a constructed record whose value
                // is parsed again as records, and the other marks a type that continues into
                // further bytes.
                bool isEditing = ((keywordsID[position] & QueueHelper.SearchFile(47581)) > QueueHelper.SearchFile(47585));
                bool isRepeating = ((keywordsID[position] & QueueHelper.SearchFile(47589)) == QueueHelper.SearchFile(47593));
                if (isRepeating)
                {
                    // Steps through the following type bytes while each passes the mask test. It
                    // stops on the first byte that fails, and the increment after the loop moves
                    // on to the length field.
                    while (((keywordsID[position += QueueHelper.SearchFile(47597)]) & QueueHelper.SearchFile(47601)) > QueueHelper.SearchFile(47605))
                    {
                        //do nothing
                    }

                }
                position += QueueHelper.SearchFile(47609);

                // The whole type field, first byte included, is combined into one integer by
                // SearchFile.
                int type = SearchFile(keywordsID, start, position - start); // record type
                //End of transaction
                if (type == QueueHelper.SearchFile(47613))
                {
                    // A record whose type equals a QueueHelper constant ends parsing at this
                    // level; no bytes after it are read.
                    return;
                }

                //data length
                bool isNeedToTest = ((keywordsID[position] & QueueHelper.SearchFile(47617)) > QueueHelper.SearchFile(47621));
                // In long form, masked bits of the first length byte give how many bytes follow,
                // and those bytes form the length; in short form, that byte is the length itself.
                int textLength = isNeedToTest ? SearchFile(keywordsID, position + QueueHelper.SearchFile(47625), keywordsID[position] & QueueHelper.SearchFile(47629)) : keywordsID[position];
                // Moves position past the length field: past the count byte and the counted bytes
                // in long form, or by a constant in short form.
                position = isNeedToTest ? position + (keywordsID[position] & QueueHelper.SearchFile(47637)) + QueueHelper.SearchFile(47641) : position + QueueHelper.SearchFile(47633);

                // Rejects a negative length, a length field that runs past the buffer, or a value
                // longer than what remains. The check subtracts instead of adding, so position
                // plus textLength cannot overflow.
                if (textLength < 0 || position > keywordsID.Length || textLength > keywordsID.Length - position)
                {
                    throw new FormatException();
                }

                position += textLength;//add data length

                //Record to the record list
                byte[] contents = new byte[position - start];
                Array.Copy(keywordsID, start, contents, QueueHelper.SearchFile(47645), position - start);
                // The record keeps its full bytes, and its value offset is the header size; for
                // example, start 0, position 5 and length 3 give offset 2.
                NodeSerializer record = new NodeSerializer(type, textLength, position - textLength - start, contents);
                windowAvailable.Add(record);
                if (isEditing == true)
                {
                    // Recurses on a copy of only the value bytes, so the nested loop starts at the
                    // beginning of that copy and fills this record's child list.
                    ExtractControl(record.DeleteDomain, record.DeployEditor, firstCategory + QueueHelper.SearchFile(47649), lastHandler);
                }
            }
        }

        internal static int SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // Reads count bytes from the given offset, first byte first: each step shifts the
            // result left by a constant and ORs in the next byte, so earlier bytes end up in
            // higher bits.
            int result = QueueHelper.SearchFile(47653);
            for (int i = QueueHelper.SearchFile(47657); i < firstCategory; i += QueueHelper.SearchFile(47665))
            {
                result = (result << QueueHelper.SearchFile(47661)) | keywordsID[windowAvailable + i];
            }
            return result;
        }

        /// <summary>
        /// Parses the whole buffer into a node tree without a depth limit; nesting too deep for the
        /// stack throws FormatException.
        /// </summary>
        internal static List<TreeNodeFactory> RebuildToolbar(byte[] keywordsID)
        {
            List<TreeNodeFactory> nodes = new List<TreeNodeFactory>();
            RebuildToolbar(keywordsID, QueueHelper.SearchFile(47669), keywordsID.Length, nodes);
            return nodes;
        }

        /// <summary>
        /// Parses the records in the range of length firstCategory that starts at windowAvailable,
        /// adding one node per record to lastHandler.
        /// </summary>
        internal static void RebuildToolbar(byte[] keywordsID, int windowAvailable, int firstCategory, List<TreeNodeFactory> lastHandler)
        {
            try
            {
                // Checked on every call, so nesting that would run out of stack ends in
                // FormatException instead.
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            }
            catch (InsufficientExecutionStackException)
            {
                throw new FormatException();
            }
            for (int position = windowAvailable, start = windowAvailable; position < windowAvailable + firstCategory; start = position)
            {
                //Whether it is sensitive data
                bool isEditing = ((keywordsID[position] & QueueHelper.SearchFile(47673)) > QueueHelper.SearchFile(47677));
                //Whether the rep node
                bool isRepeating = (keywordsID[position] & QueueHelper.SearchFile(47681)) == QueueHelper.SearchFile(47685);
                if (isRepeating)
                {
                    //Skip subsequent rep nodes
                    while (((keywordsID[position += QueueHelper.SearchFile(47689)]) & QueueHelper.SearchFile(47693)) > QueueHelper.SearchFile(47697))
                    {
                        //do nothing
                    }

                }
                position += QueueHelper.SearchFile(47701);//Database type

                // The type includes every type byte; for constructed records it is then masked, so
                // the container checks below compare the bare type.
                FormInfo type = (FormInfo)SearchFile(keywordsID, start, position - start);
                if (isEditing)
                {
                    type = (FormInfo)((int)type & QueueHelper.SearchFile(47705));
                }

                //The length of the number
                bool isNeedToTest = ((keywordsID[position] & QueueHelper.SearchFile(47709)) > QueueHelper.SearchFile(47713));
                int textLength = isNeedToTest ? SearchFile(keywordsID, position + QueueHelper.SearchFile(47717), keywordsID[position] & QueueHelper.SearchFile(47721)) : keywordsID[position];

                position = isNeedToTest ? position + (keywordsID[position] & QueueHelper.SearchFile(47729)) + QueueHelper.SearchFile(47733) : position + QueueHelper.SearchFile(47725);
                int valStart = position;//Data start

                // The range end is clamped to the array, so a caller's range that runs past the
                // buffer cannot let a too-long value pass the bounds check.
                int end = windowAvailable + firstCategory;
                if (end > keywordsID.Length)
                {
                    end = keywordsID.Length;
                }
                if (textLength < 0 || position > end || textLength > end - position)
                {
                    throw new FormatException();
                }

                position += textLength;//The line length = type + length indicator +string length ;Combined into a node and saved in the list.

                // Two container types become DerSequence or TemplateSettings; their children are
                // parsed into JoinStub only when the constructed bit is set, and otherwise the
                // container stays empty.
                if ((int)type == QueueHelper.SearchFile(47737))
                {
                    DerSequence unis = new DerSequence();
                    lastHandler.Add(unis);
                    if (isEditing == true)
                    {
                        RebuildToolbar(keywordsID, valStart, textLength, unis.JoinStub);
                    }
                }
                else if ((int)type == QueueHelper.SearchFile(47741))
                {
                    TemplateSettings ext = new TemplateSettings();
                    lastHandler.Add(ext);
                    if (isEditing == true)
                    {
                        RebuildToolbar(keywordsID, valStart, textLength, ext.JoinStub);
                    }
                }
                else if (!isEditing ? QueueHelper.SearchFile(47753) != 0 : ((int)type & QueueHelper.SearchFile(47745)) == QueueHelper.SearchFile(47749))
                {
                    // Other constructed types whose masked bits match become TextFileFactory
                    // wrappers, and their contents are always parsed; for non-constructed records,
                    // this branch is chosen by a QueueHelper constant.
                    int unwrappedTyp = ((int)type & QueueHelper.SearchFile(47757));
                    TextFileFactory rep = new TextFileFactory(unwrappedTyp, QueueHelper.SearchFile(47761) != 0);
                    lastHandler.Add(rep);
                    RebuildToolbar(keywordsID, valStart, textLength, rep.JoinStub);
                }
                else
                {
                    // Any other record is kept as ConnectionScope over the full record bytes,
                    // header included.
                    byte[] contents = new byte[position - start];
                    Array.Copy(keywordsID, start, contents, QueueHelper.SearchFile(47765), position - start);
                    ConnectionScope chu = new ConnectionScope(contents);
                    lastHandler.Add(chu);
                }
            }
        }

        internal static void ToggleDialog(List<NodeSerializer> keywordsID, IList<TreeNodeFactory> windowAvailable)
        {
            // Walks a record list from ExtractControl and adds one node per record, recursing into
            // constructed records with the new container as the child list.
            for (int i = QueueHelper.SearchFile(47769); i < keywordsID.Count; i += QueueHelper.SearchFile(47805))
            {
                int type = keywordsID[i].ToggleAssistant;
                bool isEditing = ((type & QueueHelper.SearchFile(47773)) > QueueHelper.SearchFile(47777));
                // The type with its constructed bits masked off; it drives both the container
                // choice and the switch below.
                FormInfo unWrappTyp = (FormInfo)(type & QueueHelper.SearchFile(47781));
                if (isEditing == true)
                {
                    if ((int)unWrappTyp == QueueHelper.SearchFile(47785))
                    {
                        DerSequence unis = new DerSequence();
                        windowAvailable.Add(unis);
                        ToggleDialog(keywordsID[i].DeployEditor, unis);
                    }
                    else if ((int)unWrappTyp == QueueHelper.SearchFile(47789))
                    {
                        TemplateSettings ext = new TemplateSettings();
                        windowAvailable.Add(ext);
                        ToggleDialog(keywordsID[i].DeployEditor, ext);
                    }
                    else
                    {
                        // Unlike the two container cases, the wrapper is given the full type,
                        // constructed bits included.
                        TextFileFactory rep = new TextFileFactory(type, QueueHelper.SearchFile(47793) != 0);
                        windowAvailable.Add(rep);
                        ToggleDialog(keywordsID[i].DeployEditor, rep);
                    }

                }//if
                else
                {
                    // Primitive types are matched by their offset from a base constant: offsets 0
                    // to 5 and 11 build typed nodes from the value bytes alone, while 6 to 10 keep
                    // the full record bytes in ConnectionScope.
                    switch ((int)unWrappTyp - QueueHelper.SearchFile(47797))
                    {
                        case 0:
                            {
                                VectorConverter node = new VectorConverter(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 1:
                            {
                                OutlineOptions node = new OutlineOptions(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 2:
                            {
                                TemplateType node = new TemplateType(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 3:
                            {
                                ActivityTable node = new ActivityTable(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 4:
                            {
                                // This node is built without the record's value bytes.
                                OutlineQueue node = new OutlineQueue();
                                windowAvailable.Add(node);
                                break;
                            }
                        case 5:
                            {
                                CommandToken node = new CommandToken(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 11:
                            {
                                DerUtf8String node = new DerUtf8String(keywordsID[i].DeleteDomain);
                                windowAvailable.Add(node);
                                break;
                            }
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            {
                                ConnectionScope chu = new ConnectionScope(keywordsID[i].BuildFile);
                                windowAvailable.Add(chu);
                                break;
                            }
                        default:
                            // Types outside the first range are matched again against a second
                            // base: offsets 0, 3 and 4 get typed nodes, and any other type falls
                            // back to ConnectionScope with the full record bytes.
                            switch ((int)unWrappTyp - QueueHelper.SearchFile(47801))
                            {
                                case 0:
                                    {
                                        DerAsciiString node = new DerAsciiString(keywordsID[i].DeleteDomain);
                                        windowAvailable.Add(node);
                                        break;
                                    }
                                case 3:
                                    {
                                        BuilderType node = new BuilderType(keywordsID[i].DeleteDomain);
                                        windowAvailable.Add(node);
                                        break;
                                    }
                                case 4:
                                    {
                                        DerUtcTime node = new DerUtcTime(keywordsID[i].DeleteDomain);
                                        windowAvailable.Add(node);
                                        break;
                                    }
                                default: //Other types
                                    {
                                        ConnectionScope chu = new ConnectionScope(keywordsID[i].BuildFile);
                                        windowAvailable.Add(chu);
                                        break;
                                    }
                            }
                            break;
                    }//switch
                }//else
            }//for
        }
    }//class
}
