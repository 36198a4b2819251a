/*
 * Builds and holds tagged byte encodings of single values: booleans, ASCII text, integers or raw
 * integer bytes, dotted number lists, and a no-value token. Each subclass of the abstract base
 * stores a tag in lastHandler and fills previousLock, usually as the tag byte, then a length
 * prefix from ResolvePane, then the content bytes; it also sets the firstCategory flag.
 * LoadOutline writes previousLock to a stream and CheckBookmark returns it. Both first call the
 * overridable DeployEditor when firstCategory matches a constant, so a subclass that rebuilds its
 * bytes, such as BuilderType, stays current. Compare orders instances by tag number alone.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Holds a boolean and builds a fixed-length encoding for it. The array has three written
    /// slots: the tag, a constant byte, and one of two constant bytes chosen by the flag.
    /// </summary>
    internal class VectorConverter : TreeNodeFactory
    {
        /// <summary>
        /// The flag, read back by IncreaseXmlFile and ToString.
        /// </summary>
        private bool value;

        internal VectorConverter(bool value)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(24933);
            byte[] encoded = new byte[QueueHelper.SearchFile(24937)];

            // The tag is assigned before the array is filled so that this write can copy it.
            encoded[QueueHelper.SearchFile(24941)] = (byte)(int)this.lastHandler;
            encoded[QueueHelper.SearchFile(24945)] = (byte)QueueHelper.SearchFile(24949);
            encoded[QueueHelper.SearchFile(24953)] = (byte)(value ? QueueHelper.SearchFile(24961) : QueueHelper.SearchFile(24957));
            this.value = value;
            this.previousLock = encoded;
            this.firstCategory = QueueHelper.SearchFile(24965) != 0;
        }

        /// <summary>
        /// Reads the flag from one byte of data: the flag is true only when that byte equals one
        /// specific constant, and any other byte reads as false. The encoding is then rebuilt from
        /// the flag rather than copied from data, so no other byte of data is kept.
        /// </summary>
        internal VectorConverter(byte[] data)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(24969);
            this.value = data[QueueHelper.SearchFile(24973)] == QueueHelper.SearchFile(24977);

            byte[] encoded = new byte[QueueHelper.SearchFile(24981)];

            encoded[QueueHelper.SearchFile(24985)] = (byte)(int)this.lastHandler;
            encoded[QueueHelper.SearchFile(24989)] = (byte)QueueHelper.SearchFile(24993);
            int valueIndex = QueueHelper.SearchFile(24997);
            int valueByte;

            // Same choice as the bool constructor, written as an if/else.
            if (!this.value)
            {
                valueByte = QueueHelper.SearchFile(25001);
            }
            else
            {
                valueByte = QueueHelper.SearchFile(25005);
            }

            encoded[valueIndex] = (byte)valueByte;
            this.previousLock = encoded;
            this.firstCategory = QueueHelper.SearchFile(25009) != 0;
        }

        /// <summary>
        /// Reports a fixed constant rather than previousLock.Length, because the encoding here
        /// never changes size.
        /// </summary>
        internal override int DeleteDomain()
        {
            return QueueHelper.SearchFile(24929);
        }

        public bool IncreaseXmlFile
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Gives bool.ToString, that is "True" or "False".
        /// </summary>
        public override string ToString()
        {
            return this.value.ToString();
        }
    }

    /// <summary>
    /// Sets only the tag. The tag is tagNumber plus a constant offset, or tagNumber unchanged when
    /// applyOffset is false.
    /// </summary>
    public class TextFileFactory : DerSequence
    {
        internal TextFileFactory(int tagNumber, bool applyOffset = true)
        {
            int tag;

            if (!applyOffset)
            {
                tag = tagNumber;
            }
            else
            {
                tag = QueueHelper.SearchFile(25017) + tagNumber;
            }

            this.lastHandler = (FormInfo)tag;
        }

        /// <summary>
        /// Forwards a constant tag number, and an offset flag derived from a constant, to the main
        /// constructor.
        /// </summary>
        internal TextFileFactory()
            : this(QueueHelper.SearchFile(25021), QueueHelper.SearchFile(25025) != 0)
        {
        }

        /// <summary>
        /// Masks the numeric value of ExitProject with a constant, keeping only the bits the mask
        /// selects.
        /// </summary>
        internal int OpenNetwork
        {
            get
            {
                return (int)this.ExitProject & QueueHelper.SearchFile(25013);
            }
        }
    }

    /// <summary>
    /// Wraps an encoding that has already been built. The tag is read out of the data itself, and
    /// previousLock is a copy of data.
    /// </summary>
    public class ConnectionScope : TreeNodeFactory
    {
        internal ConnectionScope(byte[] data)
        {
            // Null data throws NullReferenceException at this index, before anything is stored.
            this.lastHandler = (FormInfo)(data[QueueHelper.SearchFile(25053)] & QueueHelper.SearchFile(25057));
            // A new array plus Array.Copy means later writes to the caller's array do not change
            // this encoding.
            this.previousLock = new byte[data.Length];
            Array.Copy((Array)data, QueueHelper.SearchFile(25061), (Array)this.previousLock, QueueHelper.SearchFile(25065), data.Length);
            this.firstCategory = QueueHelper.SearchFile(25069) != 0;
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        /// <summary>
        /// Returns the bytes after the header. The offset starts at a constant. When a given header
        /// byte is above a threshold, its masked low part counts extra header bytes, which are
        /// skipped too. If the stored array is shorter than the computed offset, the array size is
        /// negative and the allocation throws.
        /// </summary>
        internal byte[] ListActivity()
        {
            int offset = QueueHelper.SearchFile(25029);

            if (this.previousLock[QueueHelper.SearchFile(25033)] > QueueHelper.SearchFile(25037))
            {
                int extraLength = this.previousLock[QueueHelper.SearchFile(25041)] & QueueHelper.SearchFile(25045);

                offset += extraLength;
            }

            byte[] content = new byte[this.previousLock.Length - offset];

            Buffer.BlockCopy((Array)this.previousLock, offset, (Array)content, QueueHelper.SearchFile(25049), content.Length);
            return content;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so writes by the caller change what
        /// LoadOutline later emits.
        /// </summary>
        public byte[] IncreaseXmlFile
        {
            get
            {
                return this.previousLock;
            }
        }
    }

    /// <summary>
    /// Holds text and encodes it as ASCII behind a tag and length prefix. DeployEditor builds the
    /// bytes, and both constructors call it so that previousLock exists right away.
    /// </summary>
    internal class BuilderType : TreeNodeFactory
    {
        private string text;

        /// <summary>
        /// A null text throws ArgumentNullException before any field is set.
        /// </summary>
        internal BuilderType(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(33146));
            }

            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25101);
            this.text = text;
            this.DeployEditor();
        }

        /// <summary>
        /// For non-null data, the branch depends on comparing its length with a constant; the null
        /// case is decided by a constant alone. Encoding.ASCII decodes bytes above 0x7F as '?', so
        /// decoding and re-encoding can change those bytes.
        /// </summary>
        internal BuilderType(byte[] data)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25105);
            if ((byte)(data == null ? QueueHelper.SearchFile(25113) : data.Length == QueueHelper.SearchFile(25109) ? 1 : 0) != 0)
            {
                this.text = String.Empty;
            }
            else
            {
                this.text = Encoding.ASCII.GetString(data);
            }

            this.DeployEditor();
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        /// <summary>
        /// Re-encodes the current text. The total size is a fixed header size plus the text bytes
        /// plus the length prefix. The tag is written first, then the length bytes at a constant
        /// offset, then the text, placed right after the length bytes. For example, "é" encodes to
        /// the single byte for '?', so the length prefix is for 1.
        /// </summary>
        protected override void DeployEditor()
        {
            byte[] textBytes = Encoding.ASCII.GetBytes(this.text);
            int totalLength = QueueHelper.SearchFile(25073) + textBytes.Length;
            // The prefix length is the byte count after encoding, not the string length, although
            // for ASCII the two are the same.
            byte[] lengthBytes = this.ResolvePane(textBytes.Length);

            totalLength += lengthBytes.Length;
            this.previousLock = new byte[totalLength];
            this.previousLock[QueueHelper.SearchFile(25077)] = (byte)(int)this.lastHandler;
            Array.Copy((Array)lengthBytes, QueueHelper.SearchFile(25081), (Array)this.previousLock, QueueHelper.SearchFile(25085), lengthBytes.Length);
            Array.Copy((Array)textBytes, QueueHelper.SearchFile(25089), (Array)this.previousLock, QueueHelper.SearchFile(25093) + lengthBytes.Length, textBytes.Length);
            this.firstCategory = QueueHelper.SearchFile(25097) != 0;
        }

        public string IncreaseXmlFile
        {
            get
            {
                return this.text;
            }
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// Holds an integer value, either as a long (numericValue) or as raw bytes (rawBytes).
    /// ToString, Equals and GetHashCode choose between them by whether rawBytes is null.
    /// </summary>
    public class OutlineOptions : TreeNodeFactory
    {
        /// <summary>
        /// Set by the int constructor, and by the byte[] constructor for short data. It stays at
        /// its default zero otherwise, including for the hex-text constructor, which sets neither
        /// field.
        /// </summary>
        private long numericValue;
        /// <summary>
        /// Set only by the byte[] constructor for long data. It keeps a reference to the caller's
        /// array, not a copy.
        /// </summary>
        private byte[] rawBytes;

        /// <summary>
        /// Splits value into bytes with shifts and masks, one per slot. It then drops leading bytes
        /// that are not above a threshold and stores the rest after the tag and a one-byte count.
        /// This constructor writes the count directly instead of calling ResolvePane.
        /// </summary>
        internal OutlineOptions(int value)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25153);
            this.numericValue = value;

            byte[] valueBytes = new byte[QueueHelper.SearchFile(25157)];

            valueBytes[QueueHelper.SearchFile(25161)] = (byte)((value >> QueueHelper.SearchFile(25165)) & QueueHelper.SearchFile(25169));
            valueBytes[QueueHelper.SearchFile(25173)] = (byte)((value >> QueueHelper.SearchFile(25177)) & QueueHelper.SearchFile(25181));
            valueBytes[QueueHelper.SearchFile(25185)] = (byte)((value >> QueueHelper.SearchFile(25189)) & QueueHelper.SearchFile(25193));
            valueBytes[QueueHelper.SearchFile(25197)] = (byte)(value & QueueHelper.SearchFile(25201));

            int count = QueueHelper.SearchFile(25205);

            // Scans from a constant start position and stops at the first byte above the
            // threshold. The upper bound keeps at least the last bytes of the array in range.
            for (; count < valueBytes.Length - QueueHelper.SearchFile(25217); count += QueueHelper.SearchFile(25213))
            {
                if (valueBytes[count] > (uint)QueueHelper.SearchFile(25209))
                {
                    break;
                }
            }

            // Turns the stop position into a count of trailing bytes to keep.
            count = QueueHelper.SearchFile(25221) - count;
            // Once the count reaches a constant limit, the test takes a constant result. Below
            // that, the count is raised when the first kept byte is above a threshold, which pulls
            // one more leading byte from valueBytes into the copy.
            if ((byte)(count >= QueueHelper.SearchFile(25225) ? QueueHelper.SearchFile(25233) : valueBytes[valueBytes.Length - count] > QueueHelper.SearchFile(25229) ? 1 : 0) != 0)
            {
                count += QueueHelper.SearchFile(25237);
            }

            this.previousLock = new byte[QueueHelper.SearchFile(25241) + count];
            this.previousLock[QueueHelper.SearchFile(25245)] = (byte)(int)this.lastHandler;
            this.previousLock[QueueHelper.SearchFile(25249)] = (byte)count;
            // Copies the last count bytes of valueBytes, so the dropped leading bytes never reach
            // the encoding.
            Array.Copy((Array)valueBytes, valueBytes.Length - count, (Array)this.previousLock, QueueHelper.SearchFile(25253), count);
            this.firstCategory = QueueHelper.SearchFile(25257) != 0;
        }

        /// <summary>
        /// Parses fixed-width substrings of hexText, stepping by a constant, into bytes using a
        /// NumberStyles value taken from a constant.
        /// </summary>
        internal OutlineOptions(string hexText)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25261);

            List<byte> parsed = new List<byte>();

            for (int index = QueueHelper.SearchFile(25265); index < hexText.Length; index += QueueHelper.SearchFile(25277))
            {
                parsed.Add(byte.Parse(hexText.Substring(index, QueueHelper.SearchFile(25269)), (NumberStyles)QueueHelper.SearchFile(25273)));
            }

            // An empty hexText leaves parsed empty, so this indexer throws
            // ArgumentOutOfRangeException. Otherwise, when the checked byte is above a threshold,
            // a constant byte is inserted before it.
            if (parsed[QueueHelper.SearchFile(25281)] > QueueHelper.SearchFile(25285))
            {
                parsed.Insert(QueueHelper.SearchFile(25289), (byte)QueueHelper.SearchFile(25293));
            }

            byte[] valueBytes = parsed.ToArray();
            byte[] lengthBytes = this.ResolvePane(valueBytes.Length);

            this.previousLock = new byte[QueueHelper.SearchFile(25297) + lengthBytes.Length + valueBytes.Length];
            this.previousLock[QueueHelper.SearchFile(25301)] = (byte)(int)this.lastHandler;
            Array.Copy((Array)lengthBytes, QueueHelper.SearchFile(25305), (Array)this.previousLock, QueueHelper.SearchFile(25309), lengthBytes.Length);
            Array.Copy((Array)valueBytes, QueueHelper.SearchFile(25313), (Array)this.previousLock, QueueHelper.SearchFile(25317) + lengthBytes.Length, valueBytes.Length);
            this.firstCategory = QueueHelper.SearchFile(25321) != 0;
        }

        /// <summary>
        /// Takes integer content bytes. Short data is folded into numericValue and longer data is
        /// kept in rawBytes; in both cases the encoding copies all of data behind the tag and
        /// length prefix.
        /// </summary>
        internal OutlineOptions(byte[] data)
        {
            // For non-null data, the exception is also thrown when the length equals the compared
            // constant; the null case follows a constant.
            if ((byte)(data == null ? QueueHelper.SearchFile(25329) : data.Length == QueueHelper.SearchFile(25325) ? 1 : 0) != 0)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(14719));
            }

            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25333);

            byte[] lengthBytes;

            if ((data.Length > QueueHelper.SearchFile(25337) ? 1 : 0) == QueueHelper.SearchFile(25341))
            {
                // Seeds the running value from one byte of data.
                this.numericValue = data[QueueHelper.SearchFile(25345) - 1];

                // The index runs from the end backwards and is mirrored (data.Length - 1 - index),
                // so the bytes are read from the start forwards, matching the big-endian order the
                // int constructor writes.
                for (int index = data.Length - QueueHelper.SearchFile(25349); (index < QueueHelper.SearchFile(25361) ? 1 : 0) == QueueHelper.SearchFile(25365); index -= QueueHelper.SearchFile(25357))
                {
                    // Each step multiplies the running value by a constant radix and adds the next
                    // byte.
                    this.numericValue = (this.numericValue * QueueHelper.SearchFile(25353)) + data[data.Length - 1 - index];
                }
            }
            else
            {
                // Stores the caller's array by reference, so later writes to it change
                // IncreaseXmlFile, ToString and Equals, but not previousLock, which is a copy.
                this.rawBytes = data;
            }

            lengthBytes = this.ResolvePane(data.Length);
            this.previousLock = new byte[QueueHelper.SearchFile(25369) + lengthBytes.Length + data.Length];
            this.previousLock[QueueHelper.SearchFile(25373)] = (byte)(int)this.lastHandler;
            Array.Copy((Array)lengthBytes, QueueHelper.SearchFile(25377), (Array)this.previousLock, QueueHelper.SearchFile(25381), lengthBytes.Length);
            Array.Copy((Array)data, QueueHelper.SearchFile(25385), (Array)this.previousLock, QueueHelper.SearchFile(25389) + lengthBytes.Length, data.Length);
            this.firstCategory = QueueHelper.SearchFile(25393) != 0;
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        /// <summary>
        /// Zero for instances whose value is held in rawBytes.
        /// </summary>
        public long AttachView
        {
            get
            {
                return this.numericValue;
            }
        }

        /// <summary>
        /// Null when the value is held in numericValue.
        /// </summary>
        public byte[] IncreaseXmlFile
        {
            get
            {
                return this.rawBytes;
            }
        }

        /// <summary>
        /// For raw values, takes a slice of ToggleAssistant's string whose length grows with the
        /// byte count. Otherwise it prints the long.
        /// </summary>
        public override string ToString()
        {
            return this.rawBytes != null ? TreeNodeAttribute.ToggleAssistant(this.rawBytes).Substring(QueueHelper.SearchFile(25117), this.rawBytes.Length * QueueHelper.SearchFile(25121)) : this.numericValue.ToString();
        }

        /// <summary>
        /// Compares only with other OutlineOptions. When this instance is numeric, it compares
        /// numericValue with the other's AttachView, even if the other is raw (whose AttachView is
        /// zero). When this instance is raw, it compares byte by byte, but only if the lengths
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The result when obj is not an OutlineOptions, or when the byte-by-byte comparison is
            // skipped.
            bool result = QueueHelper.SearchFile(25125) != 0;
            OutlineOptions other = obj as OutlineOptions;

            if (other != null)
            {
                if (this.rawBytes == null)
                {
                    result = this.numericValue == other.AttachView;
                }
                else
                {
                    if ((byte)(other.IncreaseXmlFile == null ? QueueHelper.SearchFile(25129) : other.IncreaseXmlFile.Length == this.rawBytes.Length ? 1 : 0) != 0)
                    {
                        result = QueueHelper.SearchFile(25133) != 0;
                        // Stops at the first differing byte.
                        for (int index = QueueHelper.SearchFile(25137); index < this.rawBytes.Length; index += QueueHelper.SearchFile(25149))
                        {
                            if ((this.rawBytes[index] == other.IncreaseXmlFile[index] ? 1 : 0) == QueueHelper.SearchFile(25141))
                            {
                                result = QueueHelper.SearchFile(25145) != 0;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Numeric values hash as their long, which matches the numericValue comparison in
            // Equals.
            if (this.rawBytes == null)
            {
                return this.numericValue.GetHashCode();
            }
            else
            {
                // Hashes the array contents, so raw values that Equals reports as equal get the
                // same hash code.
                int hash = 0;

                foreach (byte b in this.rawBytes)
                {
                    // For bytes {1, 2}: 0*31+1 = 1, then 1*31+2 = 33. The unchecked context lets
                    // long arrays wrap instead of throwing.
                    hash = unchecked((hash * 31) + b);
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// A token with no value. The encoding is a fixed-size array in which only the tag slot is
    /// written; the other slots keep the array default of zero.
    /// </summary>
    public class OutlineQueue : TreeNodeFactory
    {
        internal OutlineQueue()
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25401);
            byte[] encoded = new byte[QueueHelper.SearchFile(25405)];

            encoded[QueueHelper.SearchFile(25409)] = (byte)(int)this.lastHandler;
            this.previousLock = encoded;
            this.firstCategory = QueueHelper.SearchFile(25413) != 0;
        }

        /// <summary>
        /// A constant size, since the encoding never changes.
        /// </summary>
        internal override int DeleteDomain()
        {
            return QueueHelper.SearchFile(25397);
        }

        /// <summary>
        /// Returns a fixed string from LineManager.ExtractControl; there is no value to print.
        /// </summary>
        public override string ToString()
        {
            return LineManager.ExtractControl(33189);
        }
    }

    /// <summary>
    /// Base for all the encodings here. It keeps the tag, the encoded bytes and a rebuild flag,
    /// hands the bytes out through LoadOutline and CheckBookmark, and builds length prefixes for
    /// subclasses.
    /// </summary>
    public abstract class TreeNodeFactory : IComparer<TreeNodeFactory>
    {
        /// <summary>
        /// Tested before the bytes are handed out; when it matches a constant, DeployEditor runs
        /// first.
        /// </summary>
        protected bool firstCategory;
        protected FormInfo lastHandler;
        /// <summary>
        /// The complete encoding, tag included, returned by reference from CheckBookmark.
        /// </summary>
        protected byte[] previousLock;

        internal TreeNodeFactory()
        {
        }

        public FormInfo ExitProject
        {
            get
            {
                return this.lastHandler;
            }
        }

        /// <summary>
        /// Unlike CheckBookmark, this does not reset the flag after rebuilding, so the rebuild
        /// repeats on every call while the flag still matches.
        /// </summary>
        internal virtual void LoadOutline(Stream output)
        {
            if ((this.firstCategory ? 1 : 0) == QueueHelper.SearchFile(25417))
            {
                this.DeployEditor();
            }

            output.Write(this.previousLock, QueueHelper.SearchFile(25421), this.previousLock.Length);
        }

        /// <summary>
        /// Subclasses with variable-length encodings override this to return previousLock.Length.
        /// </summary>
        internal virtual int DeleteDomain()
        {
            return QueueHelper.SearchFile(25425);
        }

        /// <summary>
        /// Rebuilds when the flag matches, then sets the flag from a constant, so the next call
        /// tests that new value. Returns the live array, not a copy.
        /// </summary>
        internal byte[] CheckBookmark()
        {
            if ((this.firstCategory ? 1 : 0) == QueueHelper.SearchFile(25429))
            {
                this.DeployEditor();
                this.firstCategory = QueueHelper.SearchFile(25433) != 0;
            }

            return this.previousLock;
        }

        /// <summary>
        /// Does nothing here. Among the types in this file, only BuilderType overrides it, so for
        /// the others a rebuild leaves previousLock unchanged.
        /// </summary>
        protected virtual void DeployEditor()
        {
        }

        /// <summary>
        /// Chooses one of four prefix sizes by testing length against thresholds in turn. The
        /// smallest form is the length as a single byte. The larger forms write a marker byte, then
        /// the length split into digits by division and remainder. A length past the last threshold
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        protected byte[] ResolvePane(int length)
        {
            byte[] lengthBytes = null;

            // Each test matches the comparison result against a constant, so a branch is taken
            // when the comparison gives that value.
            if ((length > QueueHelper.SearchFile(25437) ? 1 : 0) == QueueHelper.SearchFile(25441))
            {
                lengthBytes = new byte[QueueHelper.SearchFile(25445)];
                lengthBytes[QueueHelper.SearchFile(25449)] = (byte)length;
            }
            else if ((length > QueueHelper.SearchFile(25453) ? 1 : 0) == QueueHelper.SearchFile(25457))
            {
                lengthBytes = new byte[QueueHelper.SearchFile(25461)];
                lengthBytes[QueueHelper.SearchFile(25465)] = (byte)QueueHelper.SearchFile(25469);
                lengthBytes[QueueHelper.SearchFile(25473)] = (byte)length;
            }
            else if ((length > QueueHelper.SearchFile(25477) ? 1 : 0) == QueueHelper.SearchFile(25481))
            {
                lengthBytes = new byte[QueueHelper.SearchFile(25485)];
                lengthBytes[QueueHelper.SearchFile(25489)] = (byte)QueueHelper.SearchFile(25493);
                // Quotient and remainder by one constant split the length into a high digit and a
                // low digit.
                lengthBytes[QueueHelper.SearchFile(25497)] = (byte)(length / QueueHelper.SearchFile(25501));
                lengthBytes[QueueHelper.SearchFile(25505)] = (byte)(length % QueueHelper.SearchFile(25509));
            }
            else if ((length > QueueHelper.SearchFile(25513) ? 1 : 0) == QueueHelper.SearchFile(25517))
            {
                lengthBytes = new byte[QueueHelper.SearchFile(25521)];
                lengthBytes[QueueHelper.SearchFile(25525)] = (byte)QueueHelper.SearchFile(25529);
                lengthBytes[QueueHelper.SearchFile(25533)] = (byte)(length / QueueHelper.SearchFile(25537));
                // The middle digit: the high digit times its weight is subtracted from length, and
                // the remainder is divided by the middle weight. The high digit is read back from
                // the array slot just written.
                lengthBytes[QueueHelper.SearchFile(25541)] = (byte)((length - (lengthBytes[QueueHelper.SearchFile(25545)] * QueueHelper.SearchFile(25549))) / QueueHelper.SearchFile(25553));
                lengthBytes[QueueHelper.SearchFile(25557)] = (byte)(length % QueueHelper.SearchFile(25561));
            }
            else
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(33198));
            }

            return lengthBytes;
        }

        /// <summary>
        /// Orders instances by tag number only, ignoring content, so entries with equal tags
        /// compare as equal. The comparer's own instance is not used. A null x or y throws
        /// NullReferenceException.
        /// </summary>
        public int Compare(TreeNodeFactory x, TreeNodeFactory y)
        {
            if ((int)x.lastHandler > (int)y.lastHandler)
            {
                return QueueHelper.SearchFile(25565);
            }
            else if ((int)x.lastHandler < (int)y.lastHandler)
            {
                return QueueHelper.SearchFile(25569);
            }
            else
            {
                return QueueHelper.SearchFile(25573);
            }
        }
    }

    /// <summary>
    /// Converts between a separator-delimited list of numbers and its byte encoding. The string
    /// constructor encodes; the byte[] constructor decodes into text and also keeps the bytes.
    /// </summary>
    public class CommandToken : TreeNodeFactory
    {
        private string text;

        internal CommandToken(string text)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25577);
            this.text = text;

            char[] separators = new char[QueueHelper.SearchFile(25581)];

            separators[QueueHelper.SearchFile(25585)] = (char)QueueHelper.SearchFile(25589);
            // A null text throws NullReferenceException here. A part that is not an integer makes
            // int.Parse throw FormatException, and too few parts make the indexing below throw
            // IndexOutOfRangeException.
            string[] parts = text.Split(separators);
            List<byte> encoded = new List<byte>();

            // The first two parts share one byte, a constant times the first plus the second. The
            // byte cast keeps only the low eight bits of that sum.
            encoded.Add((byte)((QueueHelper.SearchFile(25593) * int.Parse(parts[QueueHelper.SearchFile(25597)])) + int.Parse(parts[QueueHelper.SearchFile(25601)])));

            byte[] lengthBytes;

            for (int index = QueueHelper.SearchFile(25605); index < parts.Length; index += QueueHelper.SearchFile(25633))
            {
                // Every digit of a component is inserted at this same position, so each insert
                // pushes earlier digits right. Inserting d0 and then d1 gives d1, d0, which puts
                // the most significant digit first.
                int insertAt = encoded.Count;
                int component = int.Parse(parts[index]);
                byte marker = (byte)QueueHelper.SearchFile(25609);

                // Digits come out lowest first. The first digit keeps the starting marker; after
                // it, the marker switches, so the higher digits carry the other marker value.
                while (component > QueueHelper.SearchFile(25629))
                {
                    encoded.Insert(insertAt, (byte)(marker + (component % QueueHelper.SearchFile(25613))));
                    if (marker == QueueHelper.SearchFile(25617))
                    {
                        marker = (byte)QueueHelper.SearchFile(25621);
                    }

                    component /= QueueHelper.SearchFile(25625);
                }

                encoded.Insert(insertAt, (byte)(marker + component));
            }

            // The length is taken before the tag and prefix are inserted, so it counts only the
            // content bytes.
            lengthBytes = this.ResolvePane(encoded.Count);
            encoded.Insert(QueueHelper.SearchFile(25637), (byte)(int)this.lastHandler);
            encoded.InsertRange(QueueHelper.SearchFile(25641), (IEnumerable<byte>)lengthBytes);
            this.previousLock = encoded.ToArray();
            this.firstCategory = QueueHelper.SearchFile(25645) != 0;
        }

        /// <summary>
        /// Decodes the bytes into text. The first byte is split by quotient and remainder into two
        /// numbers. After that, masked low bits are accumulated into a component until a byte's
        /// flag bit ends it; the component is then formatted and reset.
        /// </summary>
        internal CommandToken(byte[] data)
        {
            this.lastHandler = (FormInfo)QueueHelper.SearchFile(25649);

            StringBuilder builder = new StringBuilder();

            // Null data takes a constant branch here, but then throws NullReferenceException at
            // data.Length further down either way.
            if ((byte)(data == null ? QueueHelper.SearchFile(25657) : ((uint)data.Length > (uint)QueueHelper.SearchFile(25653)) ? 1 : 0) != 0)
            {
                builder.AppendFormat(LineManager.ExtractControl(33229), data[QueueHelper.SearchFile(25661)] / QueueHelper.SearchFile(25665), data[QueueHelper.SearchFile(25669)] % QueueHelper.SearchFile(25673));
                ulong component = (ulong)QueueHelper.SearchFile(25677);

                for (int index = QueueHelper.SearchFile(25681); index < data.Length; index += QueueHelper.SearchFile(25709))
                {
                    component += (ulong)(data[index] & QueueHelper.SearchFile(25685));
                    if (((data[index] & QueueHelper.SearchFile(25689)) == QueueHelper.SearchFile(25693) ? 1 : 0) == QueueHelper.SearchFile(25697))
                    {
                        builder.AppendFormat(LineManager.ExtractControl(33244), component);

                        component = (ulong)QueueHelper.SearchFile(25701);
                    }

                    // The shift also runs right after a reset; shifting zero leaves zero, so the
                    // next component starts clean. Bits shifted past 64 are lost.
                    component = component << QueueHelper.SearchFile(25705);
                }
            }

            this.text = builder.ToString();

            byte[] lengthBytes = this.ResolvePane(data.Length);

            this.previousLock = new byte[QueueHelper.SearchFile(25713) + lengthBytes.Length + data.Length];
            this.previousLock[QueueHelper.SearchFile(25717)] = (byte)(int)this.lastHandler;
            // Buffer.BlockCopy counts in bytes, which matches element offsets for byte arrays.
            Buffer.BlockCopy((Array)lengthBytes, QueueHelper.SearchFile(25721), (Array)this.previousLock, QueueHelper.SearchFile(25725), lengthBytes.Length);
            Buffer.BlockCopy((Array)data, QueueHelper.SearchFile(25729), (Array)this.previousLock, QueueHelper.SearchFile(25733) + lengthBytes.Length, data.Length);
            this.firstCategory = QueueHelper.SearchFile(25737) != 0;
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        public string IncreaseXmlFile
        {
            get
            {
                return this.text;
            }
        }

        /// <summary>
        /// Passes the decoded text to TemplateToken.SearchFile and returns its result.
        /// </summary>
        public string OpenOutline
        {
            get
            {
                return TemplateToken.SearchFile(this.IncreaseXmlFile);
            }
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
