/*
 * Reads tokens byte by byte from a shared StreamBuffer into a caller-supplied byte array, and
 * reports each token's kind as a ProjectSite value. ToggleBitmap is the entry point. It skips
 * bytes through ToggleDialog and ToggleAssistant, then picks BuildFile, DeleteDomain, DeployEditor
 * or LoadOutline from the first significant byte. For the DeleteDomain fallback it asks
 * RebuildToolbar to turn the collected bytes into a kind. The readers return how many bytes they
 * stored, and several reposition the shared reader with Seek before returning or handing off, so
 * the order of reads and seeks decides what each step sees. Most comparison values, steps and
 * result kinds come from QueueHelper.SearchFile, so behaviour follows that lookup.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Tokenizer over a StreamBuffer; every method advances that shared reader, so calls have to
    /// be made in token order.
    /// </summary>
    internal class PdfTokenizer
    {
        /// <summary>
        /// Shared cursor for all instance methods; every ReadByte and Seek moves it, so the
        /// position one method leaves is where the next call starts.
        /// </summary>
        private StreamBuffer reader;

        /// <summary>
        /// Keeps the given reader; nothing is read here, and the first method call starts from
        /// whatever position the reader already has.
        /// </summary>
        internal PdfTokenizer(StreamBuffer reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Tests value against two closed ranges whose bounds all come from QueueHelper.SearchFile;
        /// inside either range the result is another looked-up value, otherwise it is the bounds
        /// test in the else branch. The bool is result != 0, so any nonzero lookup counts as true.
        /// </summary>
        internal static bool ExtractControl(int value)
        {
            int result;
            if ((value >= QueueHelper.SearchFile(1803119) && value <= QueueHelper.SearchFile(1803123)) ||
                (value >= QueueHelper.SearchFile(1803127) && value <= QueueHelper.SearchFile(1803131)))
            {
                result = QueueHelper.SearchFile(1803151);
            }
            else
            {
                // Parsed as value < lower ? lookup : ((value > upper ? 1 : 0) == lookup ? 1 : 0),
                // because == binds tighter than ?:, so below the lower bound the result is a
                // constant and otherwise it depends only on whether value is above the upper
                // bound; the same pattern recurs throughout this class.
                result = value < QueueHelper.SearchFile(1803135) ? QueueHelper.SearchFile(1803147) : (value > QueueHelper.SearchFile(1803139) ? 1 : 0) == QueueHelper.SearchFile(1803143) ? 1 : 0;
            }
            return result != 0;
        }

        /// <summary>
        /// Maps a value to a number by finding which of three ranges it falls in and subtracting
        /// that range's base, adding a separate looked-up amount for the second and third ranges; a
        /// value in no range gets a looked-up fallback. LoadOutline uses it to turn each accepted
        /// byte into one half of a stored byte.
        /// </summary>
        internal static int SearchFile(int value)
        {
            // The (byte) cast keeps only the low 8 bits of the chosen int, so a lookup such as 256
            // would read as false here.
            if ((byte)(value < QueueHelper.SearchFile(1803155) ? QueueHelper.SearchFile(1803167) : (value > QueueHelper.SearchFile(1803159) ? 1 : 0) == QueueHelper.SearchFile(1803163) ? 1 : 0) != 0)
            {
                return value - QueueHelper.SearchFile(1803171);
            }
            else if ((byte)(value < QueueHelper.SearchFile(1803175) ? QueueHelper.SearchFile(1803187) : (value > QueueHelper.SearchFile(1803179) ? 1 : 0) == QueueHelper.SearchFile(1803183) ? 1 : 0) != 0)
            {
                // The second and third ranges are shifted by their own looked-up amounts after
                // subtracting their bases.
                return value - QueueHelper.SearchFile(1803191) + QueueHelper.SearchFile(1803195);
            }
            else if ((byte)(value < QueueHelper.SearchFile(1803199) ? QueueHelper.SearchFile(1803211) : (value > QueueHelper.SearchFile(1803203) ? 1 : 0) == QueueHelper.SearchFile(1803207) ? 1 : 0) != 0)
            {
                return value - QueueHelper.SearchFile(1803215) + QueueHelper.SearchFile(1803219);
            }
            else return QueueHelper.SearchFile(1803223);
        }

        /// <summary>
        /// Classifies the first length bytes of buffer by exact match: the first byte picks a
        /// group, then each candidate needs the exact length and a matching byte at every listed
        /// position. A match returns that candidate's ProjectSite; anything else, including length
        /// not above the looked-up minimum, falls through to the final default kind.
        /// </summary>
        internal static ProjectSite RebuildToolbar(byte[] buffer, int length)
        {
            // Input not longer than this looked-up minimum skips all matching and gets the default
            // kind.
            if (length > QueueHelper.SearchFile(1803227))
            {
                int first = buffer[QueueHelper.SearchFile(1803231)];
                // Splits on the first byte: values up to a bound are checked against two specific
                // bytes, one specific byte is handled alone, and the rest go through the switch
                // below as offsets from a base.
                if (first <= QueueHelper.SearchFile(1803235))
                {
                    if (first == QueueHelper.SearchFile(1803239))
                    {
                        // When length differs the condition is a looked-up constant; otherwise one
                        // more byte decides.
                        if ((byte)(length != QueueHelper.SearchFile(1803259) ? QueueHelper.SearchFile(1803271) : buffer[QueueHelper.SearchFile(1803263)] == QueueHelper.SearchFile(1803267) ? 1 : 0) != 0)
                        {
                            return (ProjectSite)QueueHelper.SearchFile(1803275);
                        }
                    }
                    else if (first == QueueHelper.SearchFile(1803243))
                    {
                        // Because && short-circuits, the indexed bytes are read only once length
                        // equals the candidate's exact size. If that prefix fails the condition is
                        // a looked-up constant, otherwise the last listed byte decides.
                        if ((byte)(!(length == QueueHelper.SearchFile(1803523) &&
                            buffer[QueueHelper.SearchFile(1803527)] == QueueHelper.SearchFile(1803531) && buffer[QueueHelper.SearchFile(1803535)] == QueueHelper.SearchFile(1803539) &&
                            buffer[QueueHelper.SearchFile(1803543)] == QueueHelper.SearchFile(1803547) && buffer[QueueHelper.SearchFile(1803551)] == QueueHelper.SearchFile(1803555) &&
                            buffer[QueueHelper.SearchFile(1803559)] == QueueHelper.SearchFile(1803563)) ? QueueHelper.SearchFile(1803575) : buffer[QueueHelper.SearchFile(1803567)] == QueueHelper.SearchFile(1803571) ? 1 : 0) != 0)
                        {
                            return (ProjectSite)QueueHelper.SearchFile(1803579);
                        }
                        // A second candidate for the same first byte, tried only if the first did
                        // not return.
                        if ((byte)(!(length == QueueHelper.SearchFile(1803583) &&
                            buffer[QueueHelper.SearchFile(1803587)] == QueueHelper.SearchFile(1803591) && buffer[QueueHelper.SearchFile(1803595)] == QueueHelper.SearchFile(1803599) &&
                            buffer[QueueHelper.SearchFile(1803603)] == QueueHelper.SearchFile(1803607) && buffer[QueueHelper.SearchFile(1803611)] == QueueHelper.SearchFile(1803615) &&
                            buffer[QueueHelper.SearchFile(1803619)] == QueueHelper.SearchFile(1803623) && buffer[QueueHelper.SearchFile(1803627)] == QueueHelper.SearchFile(1803631) &&
                            buffer[QueueHelper.SearchFile(1803635)] == QueueHelper.SearchFile(1803639) && buffer[QueueHelper.SearchFile(1803643)] == QueueHelper.SearchFile(1803647)) ? QueueHelper.SearchFile(1803659) : buffer[QueueHelper.SearchFile(1803651)] == QueueHelper.SearchFile(1803655) ? 1 : 0) != 0)
                        {
                            return (ProjectSite)QueueHelper.SearchFile(1803663);
                        }
                    }
                }
                else if (first == QueueHelper.SearchFile(1803247))
                {
                    if ((byte)(!(length == QueueHelper.SearchFile(1803391) &&
                        buffer[QueueHelper.SearchFile(1803395)] == QueueHelper.SearchFile(1803399) && buffer[QueueHelper.SearchFile(1803403)] == QueueHelper.SearchFile(1803407) &&
                        buffer[QueueHelper.SearchFile(1803411)] == QueueHelper.SearchFile(1803415) && buffer[QueueHelper.SearchFile(1803419)] == QueueHelper.SearchFile(1803423)) ? QueueHelper.SearchFile(1803435) : buffer[QueueHelper.SearchFile(1803427)] == QueueHelper.SearchFile(1803431) ? 1 : 0) != 0)
                    {
                        return (ProjectSite)QueueHelper.SearchFile(1803439);
                    }
                }
                else
                {
                    // Case labels are offsets from a looked-up base, so case 5 is the byte five
                    // above it; offsets 2 to 4 have no candidates.
                    switch (first - QueueHelper.SearchFile(1803251))
                    {
                        case 0:
                            {
                                if ((byte)(!(length == QueueHelper.SearchFile(1803443) &&
                                    buffer[QueueHelper.SearchFile(1803447)] == QueueHelper.SearchFile(1803451) && buffer[QueueHelper.SearchFile(1803455)] == QueueHelper.SearchFile(1803459) &&
                                    buffer[QueueHelper.SearchFile(1803463)] == QueueHelper.SearchFile(1803467)) ? QueueHelper.SearchFile(1803479) : buffer[QueueHelper.SearchFile(1803471)] == QueueHelper.SearchFile(1803475) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803483);
                                }
                                break;
                            }
                        case 1:
                            {
                                if ((byte)(!(length == QueueHelper.SearchFile(1803487) &&
                                    buffer[QueueHelper.SearchFile(1803491)] == QueueHelper.SearchFile(1803495) && buffer[QueueHelper.SearchFile(1803499)] == QueueHelper.SearchFile(1803503)) ? QueueHelper.SearchFile(1803515) : buffer[QueueHelper.SearchFile(1803507)] == QueueHelper.SearchFile(1803511) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803519);
                                }
                                break;
                            }
                        case 5:
                            {
                                if ((byte)(!(length == QueueHelper.SearchFile(1803667) &&
                                    buffer[QueueHelper.SearchFile(1803671)] == QueueHelper.SearchFile(1803675) && buffer[QueueHelper.SearchFile(1803679)] == QueueHelper.SearchFile(1803683) &&
                                    buffer[QueueHelper.SearchFile(1803687)] == QueueHelper.SearchFile(1803691) && buffer[QueueHelper.SearchFile(1803695)] == QueueHelper.SearchFile(1803699) &&
                                    buffer[QueueHelper.SearchFile(1803703)] == QueueHelper.SearchFile(1803707)) ? QueueHelper.SearchFile(1803719) : buffer[QueueHelper.SearchFile(1803711)] == QueueHelper.SearchFile(1803715) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803723);
                                }
                                if ((byte)(!(length == QueueHelper.SearchFile(1803727) &&
                                    buffer[QueueHelper.SearchFile(1803731)] == QueueHelper.SearchFile(1803735) && buffer[QueueHelper.SearchFile(1803739)] == QueueHelper.SearchFile(1803743) &&
                                    buffer[QueueHelper.SearchFile(1803747)] == QueueHelper.SearchFile(1803751) && buffer[QueueHelper.SearchFile(1803755)] == QueueHelper.SearchFile(1803759) &&
                                    buffer[QueueHelper.SearchFile(1803763)] == QueueHelper.SearchFile(1803767) && buffer[QueueHelper.SearchFile(1803771)] == QueueHelper.SearchFile(1803775) &&
                                    buffer[QueueHelper.SearchFile(1803779)] == QueueHelper.SearchFile(1803783) && buffer[QueueHelper.SearchFile(1803787)] == QueueHelper.SearchFile(1803791)) ? QueueHelper.SearchFile(1803803) : buffer[QueueHelper.SearchFile(1803795)] == QueueHelper.SearchFile(1803799) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803807);
                                }
                                break;
                            }
                        case 6:
                            {
                                if ((byte)(!(length == QueueHelper.SearchFile(1803279) &&
                                    buffer[QueueHelper.SearchFile(1803283)] == QueueHelper.SearchFile(1803287) && buffer[QueueHelper.SearchFile(1803291)] == QueueHelper.SearchFile(1803295) &&
                                    buffer[QueueHelper.SearchFile(1803299)] == QueueHelper.SearchFile(1803303)) ? QueueHelper.SearchFile(1803315) : buffer[QueueHelper.SearchFile(1803307)] == QueueHelper.SearchFile(1803311) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803319);
                                }
                                if ((byte)(!(length == QueueHelper.SearchFile(1803323) &&
                                    buffer[QueueHelper.SearchFile(1803327)] == QueueHelper.SearchFile(1803331) && buffer[QueueHelper.SearchFile(1803335)] == QueueHelper.SearchFile(1803339) &&
                                    buffer[QueueHelper.SearchFile(1803343)] == QueueHelper.SearchFile(1803347) && buffer[QueueHelper.SearchFile(1803351)] == QueueHelper.SearchFile(1803355) &&
                                    buffer[QueueHelper.SearchFile(1803359)] == QueueHelper.SearchFile(1803363) && buffer[QueueHelper.SearchFile(1803367)] == QueueHelper.SearchFile(1803371)) ? QueueHelper.SearchFile(1803383) : buffer[QueueHelper.SearchFile(1803375)] == QueueHelper.SearchFile(1803379) ? 1 : 0) != 0)
                                {
                                    return (ProjectSite)QueueHelper.SearchFile(1803387);
                                }
                                break;
                            }
                        // These offsets break straight out to the default kind.
                        case 2:
                        case 3:
                        case 4:
                            {
                                break;
                            }
                        // Offsets beyond those listed still get one candidate if the byte equals a
                        // specific looked-up value.
                        default:
                            {
                                if (first == QueueHelper.SearchFile(1803255))
                                {
                                    if ((byte)(!(length == QueueHelper.SearchFile(1803811) &&
                                        buffer[QueueHelper.SearchFile(1803815)] == QueueHelper.SearchFile(1803819) && buffer[QueueHelper.SearchFile(1803823)] == QueueHelper.SearchFile(1803827) &&
                                        buffer[QueueHelper.SearchFile(1803831)] == QueueHelper.SearchFile(1803835)) ? QueueHelper.SearchFile(1803847) : buffer[QueueHelper.SearchFile(1803839)] == QueueHelper.SearchFile(1803843) ? 1 : 0) != 0)
                                    {
                                        return (ProjectSite)QueueHelper.SearchFile(1803851);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            // Shared exit for every non-match.
            return (ProjectSite)QueueHelper.SearchFile(1803855);
        }

        /// <summary>
        /// Consumes a run of bytes for which ToolboxSettings.RebuildToolbar returns true, then
        /// tests the byte that ended the run. If the test holds, the reader is repositioned with a
        /// looked-up offset and origin; otherwise that byte stays consumed. ToggleBitmap calls this
        /// after reading a byte itself, so the run starts at the byte after that one.
        /// </summary>
        internal void ToggleDialog()
        {
            int current;
            bool skip;
            // do-while, so at least one byte is always consumed even if the first one does not
            // continue the run.
            do
            {
                current = this.reader.ReadByte();
                skip = ToolboxSettings.RebuildToolbar(current);
            } while (skip);
            // The equality result, as 0 or 1, is compared with a lookup, so whether the seek
            // happens on a match or a mismatch depends on that lookup.
            if ((current == QueueHelper.SearchFile(1803859) ? 1 : 0) == QueueHelper.SearchFile(1803863))
            {
                this.reader.Seek(QueueHelper.SearchFile(1803867), (SeekOrigin)QueueHelper.SearchFile(1803871));
            }
        }

        /// <summary>
        /// Reads bytes until the loop flag is zero; the byte that ends the loop is consumed and not
        /// returned to the reader. ToggleBitmap calls it for its offset-5 byte and then keeps
        /// scanning.
        /// </summary>
        internal void ToggleAssistant()
        {
            int again;
            do
            {
                int current = this.reader.ReadByte();
                // For either of two specific bytes the flag is a looked-up constant; for any other
                // byte it is whether an equality test against a third value matches another
                // lookup.
                again = !(current != QueueHelper.SearchFile(1803875) && current != QueueHelper.SearchFile(1803879)) ? QueueHelper.SearchFile(1803891) : (current == QueueHelper.SearchFile(1803883) ? 1 : 0) == QueueHelper.SearchFile(1803887) ? 1 : 0;
            } while ((byte)again != 0);
        }

        /// <summary>
        /// Collects a token into buffer in two phases named by readInteger and readFraction: an
        /// optional leading byte, then an integer run, then a fraction run, each stopped by a byte
        /// outside its set or by a full buffer. Returns the count stored. kind keeps its starting
        /// lookup unless a case-3 byte is seen, which also switches to the fraction phase.
        /// ToggleBitmap seeks before calling, so the first byte read here depends on that seek.
        /// </summary>
        internal int BuildFile(byte[] buffer, out ProjectSite kind)
        {
            // All starting values come from lookups; length is the next write index into buffer.
            int length = QueueHelper.SearchFile(1803895);
            kind = (ProjectSite)QueueHelper.SearchFile(1803899);
            bool readFraction = QueueHelper.SearchFile(1803903) != 0;
            bool readInteger = QueueHelper.SearchFile(1803907) != 0;
            int current = this.reader.ReadByte();
            // A first byte equal to this value is dropped, and both phase flags keep their
            // starting lookups.
            if (current != QueueHelper.SearchFile(1803911))
            {
                // Offsets from a looked-up base: case 3 starts the fraction phase directly, cases
                // 0, 2 and 5 to 14 start the integer phase, and any other byte is not stored and
                // the reader is repositioned.
                switch (current - QueueHelper.SearchFile(1803915))
                {
                    case 3:
                        {
                            buffer[length] = (byte)current;
                            length += QueueHelper.SearchFile(1803919);
                            kind = (ProjectSite)QueueHelper.SearchFile(1803923);
                            readFraction = QueueHelper.SearchFile(1803927) != 0;
                            break;
                        }
                    case 0:
                    case 2:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        {
                            buffer[length] = (byte)current;
                            length += QueueHelper.SearchFile(1803931);
                            readInteger = QueueHelper.SearchFile(1803935) != 0;
                            break;
                        }
                    default:
                        this.reader.Seek(QueueHelper.SearchFile(1803939), (SeekOrigin)QueueHelper.SearchFile(1803943));
                        break;
                }
            }
            // Runs while the buffer has room: a case-3 byte ends this phase and enables the
            // fraction phase, the same byte set as above is copied, and anything else repositions
            // the reader and stops.
            if (readInteger)
            {
                bool done = QueueHelper.SearchFile(1803947) != 0;
                while (length < buffer.Length)
                {
                    current = this.reader.ReadByte();
                    if (current != QueueHelper.SearchFile(1803951))
                    {
                        switch (current - QueueHelper.SearchFile(1803955))
                        {
                            // Unlike the first-byte switch, case 3 here also sets done, so the
                            // loop exits right after storing it.
                            case 3:
                                {
                                    buffer[length] = (byte)current;
                                    length += QueueHelper.SearchFile(1803959);
                                    kind = (ProjectSite)QueueHelper.SearchFile(1803963);
                                    readFraction = QueueHelper.SearchFile(1803967) != 0;
                                    done = QueueHelper.SearchFile(1803971) != 0;
                                    break;
                                }
                            // Cases 0 and 2 and cases 5 to 14 take the same action; they are only
                            // split into separate blocks.
                            case 0:
                            case 2:
                                {
                                    buffer[length] = (byte)current;
                                    length += QueueHelper.SearchFile(1803975);
                                    break;
                                }
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                                {
                                    buffer[length] = (byte)current;
                                    length += QueueHelper.SearchFile(1803979);
                                    break;
                                }
                            default:
                                this.reader.Seek(QueueHelper.SearchFile(1803983), (SeekOrigin)QueueHelper.SearchFile(1803987));
                                done = QueueHelper.SearchFile(1803991) != 0;
                                break;
                        }
                    }
                    else
                    {
                        // The byte excluded at the top also ends this phase, without repositioning
                        // the reader.
                        done = QueueHelper.SearchFile(1803995) != 0;
                    }
                    if (done)
                    {
                        break;
                    }
                }
            }
            // Fraction phase: bytes in one closed range are stored, one specific byte is consumed
            // without being stored or ending the phase, another ends it, and any other byte
            // repositions the reader and ends it.
            if (readFraction)
            {
                bool done = QueueHelper.SearchFile(1803999) != 0;
                while (length < buffer.Length)
                {
                    current = this.reader.ReadByte();
                    if (current != QueueHelper.SearchFile(1804003))
                    {
                        // A byte equal to this value falls through with done unchanged, so it is
                        // consumed silently.
                        if (current != QueueHelper.SearchFile(1804007))
                        {
                            // Unsigned compare as a one-test range check: current - base wraps to
                            // a huge uint when current is below base (base - 1 gives 4294967295),
                            // so only base through base + width pass.
                            if ((uint)(current - QueueHelper.SearchFile(1804011)) <= (uint)QueueHelper.SearchFile(1804015))
                            {
                                buffer[length] = (byte)current;
                                length += QueueHelper.SearchFile(1804019);
                            }
                            else
                            {
                                this.reader.Seek(QueueHelper.SearchFile(1804023), (SeekOrigin)QueueHelper.SearchFile(1804027));
                                done = QueueHelper.SearchFile(1804031) != 0;
                            }
                        }
                    }
                    else
                    {
                        done = QueueHelper.SearchFile(1804035) != 0;
                    }
                    if (done)
                    {
                        break;
                    }
                }
            }
            // Returned by ToggleBitmap as the token's length.
            return length;
        }

        /// <summary>
        /// Collects bytes into buffer until a terminating byte, a delimiter byte or a full buffer,
        /// and returns how many were stored. Delimiters are not kept; the reader is repositioned
        /// before stopping. An escape byte starts a one- or two-byte sequence whose bytes are
        /// turned into a high and a low part and stored as one byte. ToggleBitmap uses this for one
        /// direct dispatch and as its fallback, whose result it hands to RebuildToolbar.
        /// </summary>
        internal int DeleteDomain(byte[] buffer)
        {
            int length = QueueHelper.SearchFile(1804039);
            bool done = QueueHelper.SearchFile(1804043) != 0;
            // Ends when length reaches buffer.Length or when done is set by a terminator, a
            // delimiter or an escape that ends the token.
            while (length < buffer.Length)
            {
                int current = this.reader.ReadByte();
                bool isTerminator = false;
                bool isDelimiter = false;
                bool isEscape = false;
                // The byte is bucketed by looked-up bounds, and each bucket tests its own
                // delimiter values, so at most one of the three flags is set.
                if (current <= QueueHelper.SearchFile(1804047))
                {
                    if (current <= QueueHelper.SearchFile(1804051))
                    {
                        isTerminator = current == QueueHelper.SearchFile(1804055);
                        // Zero is a delimiter whatever the lookups hold; the unsigned compare
                        // covers a closed range in one test.
                        isDelimiter = !isTerminator && (current == 0 || (uint)(current - QueueHelper.SearchFile(1804059)) <= (uint)QueueHelper.SearchFile(1804063));
                    }
                    else
                    {
                        // offset is measured from a looked-up base; offsets 2, 5 and 6 are
                        // delimiters, and offset 0 is the escape unless the same byte already
                        // matched a delimiter test.
                        int offset = current - QueueHelper.SearchFile(1804079);
                        isDelimiter = (uint)(current - QueueHelper.SearchFile(1804067)) <= (uint)QueueHelper.SearchFile(1804071) || current == QueueHelper.SearchFile(1804075) ||
                            offset == 2 || offset == 5 || offset == 6;
                        isEscape = !isDelimiter && offset == 0;
                    }
                }
                else if (current <= QueueHelper.SearchFile(1804083))
                {
                    isDelimiter = current == QueueHelper.SearchFile(1804087) || current == QueueHelper.SearchFile(1804091) || current == QueueHelper.SearchFile(1804095);
                }
                else if (current <= QueueHelper.SearchFile(1804099))
                {
                    isDelimiter = current == QueueHelper.SearchFile(1804103) || current == QueueHelper.SearchFile(1804107);
                }
                else
                {
                    isDelimiter = current == QueueHelper.SearchFile(1804111) || current == QueueHelper.SearchFile(1804115);
                }

                if (isTerminator)
                {
                    // The terminator itself is not stored.
                    done = QueueHelper.SearchFile(1804119) != 0;
                }
                else if (isDelimiter)
                {
                    // The delimiter is not stored; the reader is repositioned before the loop
                    // stops.
                    this.reader.Seek(QueueHelper.SearchFile(1804123), (SeekOrigin)QueueHelper.SearchFile(1804127));
                    done = QueueHelper.SearchFile(1804131) != 0;
                }
                else if (isEscape)
                {
                    // high and low start at looked-up values; the test at the end of this branch
                    // uses them to decide whether a combined byte is stored.
                    bool hasSecond = QueueHelper.SearchFile(1804135) != 0;
                    int high = QueueHelper.SearchFile(1804139);
                    int low = QueueHelper.SearchFile(1804143);
                    int first = this.reader.ReadByte();
                    // A specific first byte after the escape stores a looked-up marker byte, then
                    // that byte if room remains, and ends the token.
                    if (first <= QueueHelper.SearchFile(1804147) && first == QueueHelper.SearchFile(1804151))
                    {
                        buffer[length] = (byte)QueueHelper.SearchFile(1804215);
                        length += QueueHelper.SearchFile(1804211);
                        if (length < buffer.Length)
                        {
                            buffer[length] = (byte)first;
                            length += QueueHelper.SearchFile(1804219);
                        }
                        done = QueueHelper.SearchFile(1804223) != 0;
                    }
                    else if (first <= QueueHelper.SearchFile(1804147) && (uint)(first - QueueHelper.SearchFile(1804155)) <= (uint)QueueHelper.SearchFile(1804159))
                    {
                        // A first byte in one of three ranges becomes the high part: its distance
                        // from the range base, plus a per-range amount for the last two ranges,
                        // shifted left by a looked-up count.
                        high = first - QueueHelper.SearchFile(1804179) << QueueHelper.SearchFile(1804183);
                    }
                    else if (first > QueueHelper.SearchFile(1804147) && (uint)(first - QueueHelper.SearchFile(1804163)) <= (uint)QueueHelper.SearchFile(1804167))
                    {
                        high = first - QueueHelper.SearchFile(1804199) + QueueHelper.SearchFile(1804203) << QueueHelper.SearchFile(1804207);
                    }
                    else if (first > QueueHelper.SearchFile(1804147) && (uint)(first - QueueHelper.SearchFile(1804171)) <= (uint)QueueHelper.SearchFile(1804175))
                    {
                        high = first - QueueHelper.SearchFile(1804187) + QueueHelper.SearchFile(1804191) << QueueHelper.SearchFile(1804195);
                    }
                    else
                    {
                        // A first byte in no range is kept literally behind a looked-up marker
                        // byte, and hasSecond takes a looked-up value that decides whether a
                        // second byte is read.
                        buffer[length] = (byte)QueueHelper.SearchFile(1804231);
                        length += QueueHelper.SearchFile(1804227);
                        if (length < buffer.Length)
                        {
                            buffer[length] = (byte)first;
                            length += QueueHelper.SearchFile(1804235);
                        }
                        hasSecond = QueueHelper.SearchFile(1804239) != 0;
                    }
                    // This break leaves the while loop itself, skipping the done check at the
                    // bottom.
                    if (done)
                    {
                        break;
                    }
                    if (hasSecond)
                    {
                        // The low part uses the same three-range decoding as the high part,
                        // without a shift.
                        int second = this.reader.ReadByte();
                        if (second <= QueueHelper.SearchFile(1804243) && second == QueueHelper.SearchFile(1804247))
                        {
                            buffer[length] = (byte)QueueHelper.SearchFile(1804299);
                            length += QueueHelper.SearchFile(1804295);
                            if (length < buffer.Length)
                            {
                                buffer[length] = (byte)first;
                                length += QueueHelper.SearchFile(1804303);
                            }
                            done = QueueHelper.SearchFile(1804307) != 0;
                        }
                        else if (second <= QueueHelper.SearchFile(1804243) && (uint)(second - QueueHelper.SearchFile(1804251)) <= (uint)QueueHelper.SearchFile(1804255))
                        {
                            low = second - QueueHelper.SearchFile(1804275);
                        }
                        else if (second > QueueHelper.SearchFile(1804243) && (uint)(second - QueueHelper.SearchFile(1804259)) <= (uint)QueueHelper.SearchFile(1804263))
                        {
                            low = second - QueueHelper.SearchFile(1804287) + QueueHelper.SearchFile(1804291);
                        }
                        else if (second > QueueHelper.SearchFile(1804243) && (uint)(second - QueueHelper.SearchFile(1804267)) <= (uint)QueueHelper.SearchFile(1804271))
                        {
                            low = second - QueueHelper.SearchFile(1804279) + QueueHelper.SearchFile(1804283);
                        }
                        else
                        {
                            // An unmatched second byte keeps both bytes after the escape
                            // literally, each only if space remains after the marker.
                            buffer[length] = (byte)QueueHelper.SearchFile(1804315);
                            length += QueueHelper.SearchFile(1804311);
                            if (length < buffer.Length)
                            {
                                buffer[length] = (byte)first;
                                length += QueueHelper.SearchFile(1804319);
                            }
                            if (length < buffer.Length)
                            {
                                buffer[length] = (byte)second;
                                length += QueueHelper.SearchFile(1804323);
                            }
                        }
                    }
                    if (done)
                    {
                        break;
                    }
                    // If high equals a looked-up value the condition is a constant; otherwise it
                    // is whether an equality test of low matches another lookup.
                    if ((byte)(high == QueueHelper.SearchFile(1804327) ? QueueHelper.SearchFile(1804339) : (low == QueueHelper.SearchFile(1804331) ? 1 : 0) == QueueHelper.SearchFile(1804335) ? 1 : 0) != 0)
                    {
                        // (byte) keeps only the low 8 bits of the sum; a sum of 300 would store
                        // 44.
                        buffer[length] = (byte)(high + low);
                        length += QueueHelper.SearchFile(1804343);
                    }
                }
                else
                {
                    // Ordinary bytes are copied unchanged.
                    buffer[length] = (byte)current;
                    length += QueueHelper.SearchFile(1804347);
                }
                if (done)
                {
                    break;
                }
            }
            // The terminator and delimiter are never counted in this result.
            return length;
        }

        /// <summary>
        /// Copies a bracketed token body into buffer and returns where it ended. A depth counter
        /// lets inner open and close bytes be copied as content; the close that brings depth to a
        /// looked-up value, or a bare end byte, ends the body. An escape byte introduces a fixed
        /// substitution, a numeric code of up to three bytes, or a skipped sequence. The loop is
        /// left by setting length to buffer.Length, and end keeps its starting lookup if the buffer
        /// fills first.
        /// </summary>
        internal int DeployEditor(byte[] buffer)
        {
            int length = QueueHelper.SearchFile(1804351);
            int end = QueueHelper.SearchFile(1804355);
            int depth = QueueHelper.SearchFile(1804359);
            int code = QueueHelper.SearchFile(1804363);
            int current = QueueHelper.SearchFile(1804367);
            while (length < buffer.Length)
            {
                current = this.reader.ReadByte();
                // The current <= bound && current == value pairs are plain equality tests; the
                // bound only decides which arm is tried.
                if (current <= QueueHelper.SearchFile(1804371) && current == QueueHelper.SearchFile(1804375))
                {
                    end = length;
                    length = buffer.Length;
                }
                else if (current <= QueueHelper.SearchFile(1804371) && current == QueueHelper.SearchFile(1804379))
                {
                    // An opening byte raises depth and is kept as content.
                    depth += QueueHelper.SearchFile(1804391);
                    buffer[length] = (byte)current;
                    length += QueueHelper.SearchFile(1804395);
                }
                else if (current > QueueHelper.SearchFile(1804371) && current == QueueHelper.SearchFile(1804383))
                {
                    // A closing byte that lowers depth to the looked-up level ends the body
                    // without being stored; at any other level it is stored.
                    depth -= QueueHelper.SearchFile(1804399);
                    if (depth == QueueHelper.SearchFile(1804403))
                    {
                        end = length;
                        length = buffer.Length;
                    }
                    else
                    {
                        buffer[length] = (byte)current;
                        length += QueueHelper.SearchFile(1804407);
                    }
                }
                else if (current > QueueHelper.SearchFile(1804371) && current == QueueHelper.SearchFile(1804387))
                {
                    // Escape: the byte after it decides what, if anything, is written; the escape
                    // byte itself is never stored.
                    current = this.reader.ReadByte();
                    bool copyEscaped = false;
                    if (current <= QueueHelper.SearchFile(1804411))
                    {
                        if (current <= QueueHelper.SearchFile(1804415))
                        {
                            // This byte after the escape ends the body, like the end byte above;
                            // one specific byte is dropped, and others at this level are copied as
                            // is.
                            if (current == QueueHelper.SearchFile(1804419))
                            {
                                end = length;
                                length = buffer.Length;
                            }
                            else if (current != QueueHelper.SearchFile(1804423))
                            {
                                copyEscaped = true;
                            }
                        }
                        else if (current == QueueHelper.SearchFile(1804427))
                        {
                            // Reads one more byte and may reposition the reader depending on it,
                            // so this escape consumes one or two bytes and stores nothing.
                            current = this.reader.ReadByte();
                            if ((byte)(current == QueueHelper.SearchFile(1804615) ? QueueHelper.SearchFile(1804627) : (current == QueueHelper.SearchFile(1804619) ? 1 : 0) == QueueHelper.SearchFile(1804623) ? 1 : 0) != 0)
                            {
                                this.reader.Seek(QueueHelper.SearchFile(1804631), (SeekOrigin)QueueHelper.SearchFile(1804635));
                            }
                        }
                        else
                        {
                            // Offsets 0 and 1 from a looked-up base map to fixed bytes, and
                            // offsets 8 to 17 start a numeric code.
                            int offset = current - QueueHelper.SearchFile(1804431);
                            if (offset == 0)
                            {
                                buffer[length] = (byte)QueueHelper.SearchFile(1804507);
                                length += QueueHelper.SearchFile(1804503);
                            }
                            else if (offset == 1)
                            {
                                buffer[length] = (byte)QueueHelper.SearchFile(1804515);
                                length += QueueHelper.SearchFile(1804511);
                            }
                            else if (offset >= 8 && offset <= 17)
                            {
                                // The code is built as code * factor + (byte - base) for up to two
                                // more bytes that pass the range test; a byte that fails may
                                // reposition the reader, and the code is stored either way. With
                                // factor f and accepted values a, b, c, the result is (a * f + b)
                                // * f + c.
                                code = current - QueueHelper.SearchFile(1804527);
                                current = this.reader.ReadByte();
                                if ((byte)(current < QueueHelper.SearchFile(1804531) ? QueueHelper.SearchFile(1804543) : (current > QueueHelper.SearchFile(1804535) ? 1 : 0) == QueueHelper.SearchFile(1804539) ? 1 : 0) != 0)
                                {
                                    code = code * QueueHelper.SearchFile(1804547) + (current - QueueHelper.SearchFile(1804551));
                                    current = this.reader.ReadByte();
                                    if ((byte)(current < QueueHelper.SearchFile(1804555) ? QueueHelper.SearchFile(1804567) : (current > QueueHelper.SearchFile(1804559) ? 1 : 0) == QueueHelper.SearchFile(1804563) ? 1 : 0) != 0)
                                    {
                                        code = code * QueueHelper.SearchFile(1804571) + (current - QueueHelper.SearchFile(1804575));
                                    }
                                    else
                                    {
                                        if ((current == QueueHelper.SearchFile(1804579) ? 1 : 0) == QueueHelper.SearchFile(1804583))
                                        {
                                            this.reader.Seek(QueueHelper.SearchFile(1804587), (SeekOrigin)QueueHelper.SearchFile(1804591));
                                        }
                                    }
                                }
                                else
                                {
                                    if ((current == QueueHelper.SearchFile(1804595) ? 1 : 0) == QueueHelper.SearchFile(1804599))
                                    {
                                        this.reader.Seek(QueueHelper.SearchFile(1804603), (SeekOrigin)QueueHelper.SearchFile(1804607));
                                    }
                                }
                                // Only the low 8 bits of code are stored; a code of 300 would
                                // store 44.
                                buffer[length] = (byte)code;
                                length += QueueHelper.SearchFile(1804611);
                            }
                            else if ((offset < 0 || offset > 17) && current == QueueHelper.SearchFile(1804435))
                            {
                                buffer[length] = (byte)QueueHelper.SearchFile(1804523);
                                length += QueueHelper.SearchFile(1804519);
                            }
                            else
                            {
                                copyEscaped = true;
                            }
                        }
                    }
                    else if (current <= QueueHelper.SearchFile(1804439))
                    {
                        // In this bucket two specific bytes map to fixed bytes, and any other is
                        // copied.
                        if (current == QueueHelper.SearchFile(1804443))
                        {
                            buffer[length] = (byte)QueueHelper.SearchFile(1804491);
                            length += QueueHelper.SearchFile(1804487);
                        }
                        else if (current == QueueHelper.SearchFile(1804447))
                        {
                            buffer[length] = (byte)QueueHelper.SearchFile(1804499);
                            length += QueueHelper.SearchFile(1804495);
                        }
                        else
                        {
                            copyEscaped = true;
                        }
                    }
                    else if (current == QueueHelper.SearchFile(1804451))
                    {
                        buffer[length] = (byte)QueueHelper.SearchFile(1804467);
                        length += QueueHelper.SearchFile(1804463);
                    }
                    else if (current == QueueHelper.SearchFile(1804455))
                    {
                        buffer[length] = (byte)QueueHelper.SearchFile(1804475);
                        length += QueueHelper.SearchFile(1804471);
                    }
                    else if (current == QueueHelper.SearchFile(1804459))
                    {
                        buffer[length] = (byte)QueueHelper.SearchFile(1804483);
                        length += QueueHelper.SearchFile(1804479);
                    }
                    else
                    {
                        copyEscaped = true;
                    }
                    // Bytes with no special meaning after the escape are kept.
                    if (copyEscaped)
                    {
                        buffer[length] = (byte)current;
                        length += QueueHelper.SearchFile(1804639);
                    }
                }
                else
                {
                    // Plain bytes are copied unchanged.
                    buffer[length] = (byte)current;
                    length += QueueHelper.SearchFile(1804643);
                }
            }
            // Returns end, not length, because length was forced to buffer.Length to stop the
            // loop.
            return end;
        }

        /// <summary>
        /// Reads pairs of accepted bytes, converts each through SearchFile and stores high * factor
        /// + low as one byte, until an end byte or a full buffer. Bytes that are neither accepted
        /// nor the end byte are skipped, so separators between pairs do not count. A first half
        /// still pending when the end byte arrives is dropped. end keeps its starting lookup if the
        /// buffer fills before the end byte.
        /// </summary>
        internal int LoadOutline(byte[] buffer)
        {
            int length = QueueHelper.SearchFile(1804647);
            int end = QueueHelper.SearchFile(1804651);
            bool highPending = QueueHelper.SearchFile(1804655) != 0;
            int high = QueueHelper.SearchFile(1804659);
            while (length < buffer.Length)
            {
                int current = this.reader.ReadByte();
                bool isEnd = false;
                bool isDigit = false;
                if (current <= QueueHelper.SearchFile(1804663))
                {
                    // Bytes up to this bound can only be the end byte; bytes between the two
                    // bounds are never classified and are skipped.
                    isEnd = current == QueueHelper.SearchFile(1804667);
                }
                else if (current > QueueHelper.SearchFile(1804679))
                {
                    int offset = current - QueueHelper.SearchFile(1804695);
                    isEnd = offset == 14;
                    // Accepted bytes are offsets 0 to 9 and 17 to 22 from one base, or a separate
                    // closed range tested by unsigned compare; offset 14 is the end byte.
                    isDigit = (offset >= 0 && offset <= 9) || (offset >= 17 && offset <= 22) ||
                        ((offset < 0 || offset > 22) && (uint)(current - QueueHelper.SearchFile(1804699)) <= (uint)QueueHelper.SearchFile(1804703));
                }

                if (isDigit)
                {
                    if (highPending)
                    {
                        // Second byte of a pair: with factor f and halves h and l, the stored
                        // value is (byte)(h * f + l).
                        buffer[length] = (byte)(high * QueueHelper.SearchFile(1804707) + SearchFile(current));
                        length += QueueHelper.SearchFile(1804711);
                    }
                    else
                    {
                        high = SearchFile(current);
                    }
                    // The next state is whether the old flag, as 0 or 1, equals a looked-up value,
                    // so whether bytes alternate between halves depends on that lookup.
                    highPending = (highPending ? 1 : 0) == QueueHelper.SearchFile(1804715);
                }
                else if (isEnd)
                {
                    // Setting length to buffer.Length is the loop exit; end is the count stored.
                    end = length;
                    length = buffer.Length;
                }
            }
            return end;
        }

        /// <summary>
        /// Entry point: reads one token into buffer, sets kind, and returns its stored length.
        /// Leading skip bytes go through ToggleDialog or ToggleAssistant and scanning continues;
        /// the first other byte picks a reader, or a single-byte kind with length still at its
        /// starting lookup. A byte that matches nothing starts a word read by DeleteDomain and
        /// named by RebuildToolbar.
        /// </summary>
        internal int ToggleBitmap(byte[] buffer, out ProjectSite kind)
        {
            int length = QueueHelper.SearchFile(1804719);
            int current = QueueHelper.SearchFile(1804723);
            bool reading = QueueHelper.SearchFile(1804727) != 0;
            while (reading)
            {
                current = this.reader.ReadByte();
                // Three buckets by value; in each, specific bytes return at once with their own
                // kind, and listed skip bytes go to ToggleDialog.
                if (current <= QueueHelper.SearchFile(1804731))
                {
                    if (current <= QueueHelper.SearchFile(1804735) && current == QueueHelper.SearchFile(1804739))
                    {
                        kind = (ProjectSite)QueueHelper.SearchFile(1804783);
                        return length;
                    }
                    // Zero and two closed ranges above the bound count as skip bytes here.
                    if ((current <= QueueHelper.SearchFile(1804735) && current == 0) ||
                        (current > QueueHelper.SearchFile(1804735) &&
                         ((uint)(current - QueueHelper.SearchFile(1804743)) <= (uint)QueueHelper.SearchFile(1804747) ||
                          (uint)(current - QueueHelper.SearchFile(1804751)) <= (uint)QueueHelper.SearchFile(1804755))))
                    {
                        ToggleDialog();
                        continue;
                    }
                }
                else if (current <= QueueHelper.SearchFile(1804759))
                {
                    // Offsets from a looked-up base choose the handler; unlisted offsets in this
                    // bucket fall to the fallback at the bottom.
                    int offset = current - QueueHelper.SearchFile(1804763);
                    if (offset == 0)
                    {
                        ToggleDialog();
                        continue;
                    }
                    if (offset == 5)
                    {
                        ToggleAssistant();
                        continue;
                    }
                    if (offset == 8)
                    {
                        // DeployEditor's end position becomes this token's length.
                        length = DeployEditor(buffer);
                        kind = (ProjectSite)QueueHelper.SearchFile(1804791);
                        return length;
                    }
                    if (offset == 9)
                    {
                        // reading takes a looked-up value; if it is false the loop ends and the
                        // final kind and length replace this kind.
                        kind = (ProjectSite)QueueHelper.SearchFile(1804795);
                        reading = QueueHelper.SearchFile(1804799) != 0;
                        continue;
                    }
                    if (offset == 15)
                    {
                        length = DeleteDomain(buffer);
                        kind = (ProjectSite)QueueHelper.SearchFile(1804787);
                        return length;
                    }
                    // Reads the next byte: one specific value gives a kind with no content;
                    // otherwise the reader is repositioned and LoadOutline reads the body.
                    if (offset == 28)
                    {
                        current = this.reader.ReadByte();
                        if (current == QueueHelper.SearchFile(1804803))
                        {
                            kind = (ProjectSite)QueueHelper.SearchFile(1804807);
                        }
                        else
                        {
                            this.reader.Seek(QueueHelper.SearchFile(1804811), (SeekOrigin)QueueHelper.SearchFile(1804815));
                            length = LoadOutline(buffer);
                            kind = (ProjectSite)QueueHelper.SearchFile(1804819);
                        }
                        return length;
                    }
                    // The next byte decides: one value returns a kind at once, and any other has
                    // already been consumed when scanning continues or stops by reading's lookup.
                    if (offset == 30)
                    {
                        current = this.reader.ReadByte();
                        if (current == QueueHelper.SearchFile(1804823))
                        {
                            kind = (ProjectSite)QueueHelper.SearchFile(1804827);
                            return length;
                        }
                        kind = (ProjectSite)QueueHelper.SearchFile(1804831);
                        reading = QueueHelper.SearchFile(1804835) != 0;
                        continue;
                    }
                    if (offset == 11 || offset == 13 || offset == 14 || (offset >= 16 && offset <= 25))
                    {
                        // Repositions the reader before BuildFile, which reads and classifies its
                        // own first byte.
                        this.reader.Seek(QueueHelper.SearchFile(1804855), (SeekOrigin)QueueHelper.SearchFile(1804859));
                        length = BuildFile(buffer, out kind);
                        return length;
                    }
                    // Only offsets outside 0 to 30 reach this equality test.
                    if ((offset < 0 || offset > 30) && current == QueueHelper.SearchFile(1804767))
                    {
                        kind = (ProjectSite)QueueHelper.SearchFile(1804839);
                        return length;
                    }
                }
                else if (current == QueueHelper.SearchFile(1804771))
                {
                    kind = (ProjectSite)QueueHelper.SearchFile(1804843);
                    return length;
                }
                else if (current == QueueHelper.SearchFile(1804775))
                {
                    kind = (ProjectSite)QueueHelper.SearchFile(1804847);
                    return length;
                }
                else if (current == QueueHelper.SearchFile(1804779))
                {
                    kind = (ProjectSite)QueueHelper.SearchFile(1804851);
                    return length;
                }

                // Fallback for any byte not handled above: reposition, collect a word with
                // DeleteDomain, and let RebuildToolbar name its kind from the collected bytes.
                this.reader.Seek(QueueHelper.SearchFile(1804863), (SeekOrigin)QueueHelper.SearchFile(1804867));
                length = DeleteDomain(buffer);
                kind = RebuildToolbar(buffer, length);
                return length;
            }
            // Reached only after a branch sets reading to false; both the kind and the returned
            // length come from lookups.
            kind = (ProjectSite)QueueHelper.SearchFile(1804871);
            return QueueHelper.SearchFile(1804875);
        }
    }
}
