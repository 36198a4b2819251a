/*
 * Reads a stream in two parts and fills lookup tables from it. The first part is a text header,
 * read up to a marker. The rest is a body, decoded with a running-key XOR. From these it takes an
 * affine matrix, a box, key-name overrides, a skip count, and two sets of data blocks: one keyed
 * by integer, one keyed by name. ToggleXmlFile sets the order: read, decode, ParseHeader,
 * ParseSkipLength, then the two block parsers, which need mIndex set first. The token helpers
 * share the scratch buffer mData, so a token's bytes hold only until the next ReadToken or
 * ReadNumber call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// ControlStream subclass whose overridden members expose the key tables and connection headers
    /// built by ToggleXmlFile; instances must be built and then fed through ToggleXmlFile before
    /// those members return parsed data.
    /// </summary>
    class OptionsEventArgs : ControlStream
    {
        /// <summary>
        /// Holds 149 ids passed to LineManager.ExtractControl. Entry i goes into slot
        /// QueueHelper.SearchFile(base + 4 * i) of each key table. For example, entry 2 of the main
        /// keys uses id 1090059, and the last main-key slot id is 1090643. Reordering or resizing
        /// this array changes which slot receives which name.
        /// </summary>
        private static readonly int[] KeyNameIds =
        {
            351050, 351061, 351074, 351091, 351112, 351125, 351140, 351159, 351180, 351199,
            351220, 351237, 351246, 351257, 351270, 351283, 351294, 351303, 351310, 351317,
            351328, 351337, 351346, 351353, 351364, 351375, 351384, 351395, 351414, 351423,
            351434, 351449, 351466, 1308, 13899, 351471, 351474, 351477, 345133, 351480,
            26663, 351483, 351486, 351489, 351492, 351495, 351498, 351501, 351504, 351507,
            351510, 351513, 351516, 15977, 351519, 351522, 1311, 351525, 340585, 351528,
            351551, 351570, 351595, 351618, 351639, 351658, 351661, 351664, 349728, 351667,
            31272, 29457, 351670, 351673, 351676, 29465, 26645, 351679, 26660, 351682,
            351685, 351688, 351691, 351694, 351697, 26657, 351700, 351703, 1314, 351706,
            351709, 351712, 351731, 351738, 351759, 351780, 351801, 351810, 351827, 351844,
            351851, 351864, 365148, 351896, 351919, 351944, 351971, 351998, 352027, 352032,
            352037, 352050, 352063, 352082, 352111, 352130, 352143, 352172, 352197, 352224,
            352253, 352270, 352293, 352318, 352329, 352340, 352361, 352372, 352385, 352396,
            352415, 352432, 352441, 352456, 352481, 352494, 352505, 352518, 352523, 352546,
            352559, 352572, 352577, 352602, 352607, 352624, 352637, 352650, 352655
        };

        /// <summary>
        /// Set only by ParseHeader, from a single token comparison; it also decides whether
        /// ParseHeader reads the key-override entries.
        /// </summary>
        bool mIsWebApp = false;
        /// <summary>
        /// Starts as a default transform and is replaced only when ParseHeader finds a matrix with
        /// enough numbers; its A component feeds the dataMap calculation in ToggleXmlFile.
        /// </summary>
        AffineTransform mScreenConfidenceSettings;
        /// <summary>
        /// Scratch buffer shared by every token reader; its fixed length caps how many bytes a
        /// token can hold, so longer tokens are cut off rather than grown.
        /// </summary>
        byte[] mData;
        /// <summary>
        /// Parallel to mMainKeys: both are filled from KeyNameIds and both receive the same
        /// overrides, but DisconnectPciture resolves names through this array.
        /// </summary>
        string[] mBackupKeys;
        string[] mMainKeys;
        /// <summary>
        /// Count of leading decoded bytes dropped from each block; starts from a lookup value and
        /// is overwritten by ParseSkipLength, which sets it to 0 when its token does not parse.
        /// </summary>
        int mIndex;
        /// <summary>
        /// Shift table for FindText. It is indexed both by characters of the search text and by raw
        /// data bytes, so its length must exceed every value either can take.
        /// </summary>
        int[] mFileMask;
        /// <summary>
        /// Blocks decoded by ParseIndexedBlock, keyed by the block number read from the body; a
        /// repeated number replaces the earlier block.
        /// </summary>
        Dictionary<int, byte[]> mScreenConfidenceSettingsEntryMap;
        /// <summary>
        /// Blocks decoded by ParseNamedBlock, keyed by name after its prefix is cut; its Count
        /// becomes UnregisterMenu at the end of ToggleXmlFile.
        /// </summary>
        Dictionary<string, byte[]> mMemoryStreamMap;
        /// <summary>
        /// Stays null until ToggleXmlFile builds it, so BatchBuildPciture returns null before
        /// parsing.
        /// </summary>
        ConnectionInfo[] mConnectionHeaders;
        /// <summary>
        /// Sizes the scratch buffers and builds both default key tables, but parses nothing;
        /// ToggleXmlFile must be called to load a stream.
        /// </summary>
        internal OptionsEventArgs()
        {
            mScreenConfidenceSettings = new AffineTransform();
            // mData's size is fixed here and never changes, so it bounds every token read later.
            mData = new byte[QueueHelper.SearchFile(1092247)];
            mFileMask = new int[QueueHelper.SearchFile(1092251)];
            mIndex = QueueHelper.SearchFile(1092255);
            mScreenConfidenceSettingsEntryMap = new Dictionary<int, byte[]>();
            mMemoryStreamMap = new Dictionary<string, byte[]>();
            this.logCount = (ConditionScope)QueueHelper.SearchFile(1092259);
            // The two initializers are independent of each other, but both must run before
            // ParseHeader writes overrides into the tables.
            this.InitializeMainKeys();
            this.InitializeBackupKeys();
        }
        /// <summary>
        /// Returns false until ParseHeader has run and matched its token.
        /// </summary>
        internal bool UnregisterSymbol
        {
            get { return mIsWebApp; }
        }

        /// <summary>
        /// Returns the live array, so callers see the overrides ParseHeader writes into it.
        /// </summary>
        internal override string[] ReplaceFile
        {
            get { return mMainKeys; }
        }

        internal override ConnectionInfo[] BatchBuildPciture
        {
            get { return mConnectionHeaders; }
        }

        /// <summary>
        /// Reads a fixed-size prefix from the stream's current position and decodes it as UTF-8.
        /// The result depends on where two marker strings appear in it. The first IndexOf result
        /// picks the branch: one branch returns a fixed lookup-derived value, and the other
        /// compares the second marker's position against a lookup value. The stream is left
        /// advanced past the bytes read, so a caller that parses the same stream afterwards has to
        /// reposition it.
        /// </summary>
        internal static bool ReduceTemplate(Stream data)
        {
            byte[] headers = new byte[QueueHelper.SearchFile(1090011)];
            // The count returned by Read is not checked; bytes not filled stay zero and decode as
            // NUL characters, which cannot match either marker text.
            data.Read(headers, QueueHelper.SearchFile(1090015), headers.Length);
            string dataString = System.Text.Encoding.UTF8.GetString(headers, QueueHelper.SearchFile(1090019), headers.Length);
            return dataString.IndexOf(LineManager.ExtractControl(365098)) != QueueHelper.SearchFile(1090023)
                ? QueueHelper.SearchFile(1090035) != 0
                : (dataString.IndexOf(LineManager.ExtractControl(365119)) == QueueHelper.SearchFile(1090027) ? 1 : 0) == QueueHelper.SearchFile(1090031);
        }

        /// <summary>
        /// Fills mMainKeys in two passes. The first pass puts the same default name into every slot
        /// it steps over. The second pass writes the KeyNameIds names over chosen slots. A slot id
        /// outside the array length makes the second loop throw.
        /// </summary>
        private void InitializeMainKeys()
        {
            mMainKeys = new string[QueueHelper.SearchFile(1090039)];
            for (int i = QueueHelper.SearchFile(1090043); i < mMainKeys.Length; i += QueueHelper.SearchFile(1090047))
            {
                mMainKeys[i] = LineManager.ExtractControl(351035);
            }

            for (int i = 0; i < KeyNameIds.Length; i++)
            {
                // The slot for entry i comes from lookup id 1090051 + 4 * i, so entry 0 reads id
                // 1090051 and entry 1 reads id 1090055.
                mMainKeys[QueueHelper.SearchFile(1090051 + i * 4)] = LineManager.ExtractControl(KeyNameIds[i]);
            }
        }

        /// <summary>
        /// Same two-pass fill as InitializeMainKeys, but with its own size and its own slot
        /// lookups, so the two tables can place names differently.
        /// </summary>
        private void InitializeBackupKeys()
        {
            mBackupKeys = new string[QueueHelper.SearchFile(1090647)];
            for (int i = QueueHelper.SearchFile(1090651); i < mBackupKeys.Length; i += QueueHelper.SearchFile(1090655))
            {
                mBackupKeys[i] = LineManager.ExtractControl(351035);
            }

            for (int i = 0; i < KeyNameIds.Length; i++)
            {
                // The slot for entry i comes from lookup id 1090659 + 4 * i; the last entry reads
                // id 1091251.
                mBackupKeys[QueueHelper.SearchFile(1090659 + i * 4)] = LineManager.ExtractControl(KeyNameIds[i]);
            }
        }

        /// <summary>
        /// Linear search of the inherited captionPosition array for the first slot equal to key,
        /// using ordinal string equality. If nothing matches, it returns the lookup default.
        /// </summary>
        internal override int CheckPlugin(string key)
        {
            int result = QueueHelper.SearchFile(1091255);
            for (int i = QueueHelper.SearchFile(1091259); i < captionPosition.Length; i += QueueHelper.SearchFile(1091263))
            {
                if (captionPosition[i] == key)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps an integer key to a name through captionPosition, then to a named block. It returns
        /// null when the key fails the upper-bound test, when the slot has no name, or when no
        /// block was stored under that name.
        /// </summary>
        internal byte[] AttachDirectory(int key)
        {
            byte[] objects = null;
            if (key < QueueHelper.SearchFile(1091267))
            {
                string name = captionPosition[key];
                if (name != null)
                {
                    mMemoryStreamMap.TryGetValue(name, out objects);
                }
            }

            return objects;
        }

        /// <summary>
        /// Works like AttachDirectory but takes the name from mBackupKeys, so overrides from
        /// ParseHeader change which block a key resolves to.
        /// </summary>
        internal byte[] DisconnectPciture(int key)
        {
            byte[] objects = null;
            if (key < QueueHelper.SearchFile(1091271))
            {
                string name = mBackupKeys[key];
                if (name != null)
                {
                    mMemoryStreamMap.TryGetValue(name, out objects);
                }
            }

            return objects;
        }

        /// <summary>
        /// Returns the indexed block for key, or null when ParseIndexedBlock stored none, since
        /// TryGetValue sets the out value to null on a miss.
        /// </summary>
        internal byte[] CheckAction(int key)
        {
            byte[] data = null;
            mScreenConfidenceSettingsEntryMap.TryGetValue(key, out data);
            return data;
        }

        /// <summary>
        /// Main entry for loading a stream, which must be seekable because ReadBody uses Position
        /// and Length. It reads the header up to its marker, reads the remaining body, decodes the
        /// body and runs the parsers in a fixed order. The header parser sees raw header bytes; the
        /// other three see the decoded body. The stored block count, dataMap and a single
        /// connection header are set last.
        /// </summary>
        internal void ToggleXmlFile(Stream data)
        {
            byte[] headers = new byte[QueueHelper.SearchFile(1091275)];
            int count = ReadHeader(data, headers);
            byte[] currentHeaders = new byte[QueueHelper.SearchFile(1091279)];
            int bufferIndex = ReadBody(data, currentHeaders);
            int startIndex = QueueHelper.SearchFile(1091283);
            // Tests body bytes at fixed lookup positions to choose where decoding starts; only
            // when the chained test yields nonzero does startIndex move off its default.
            if ((currentHeaders[QueueHelper.SearchFile(1091287)] != QueueHelper.SearchFile(1091291) ? QueueHelper.SearchFile(1091315)
                : currentHeaders[QueueHelper.SearchFile(1091295)] == QueueHelper.SearchFile(1091299) ? QueueHelper.SearchFile(1091311)
                : currentHeaders[QueueHelper.SearchFile(1091303)] == QueueHelper.SearchFile(1091307) ? 1 : 0) != 0)
            {
                startIndex = QueueHelper.SearchFile(1091319);
            }

            // The whole body is decoded with a key and skip from lookups. In the decoding branch
            // the result is shorter than the input by that skip, which is why bufferIndex is
            // reduced next.
            currentHeaders = DecodeBlock(currentHeaders, startIndex, bufferIndex, QueueHelper.SearchFile(1091323), QueueHelper.SearchFile(1091327));
            // The later parsers treat bufferIndex as the usable length of currentHeaders, so it
            // must not exceed the decoded array's length.
            bufferIndex -= QueueHelper.SearchFile(1091331);
            ParseHeader(headers, count);
            // ParseSkipLength has to run before the two block parsers, because they pass mIndex to
            // DecodeBlock as the count of bytes to drop.
            ParseSkipLength(currentHeaders, bufferIndex);
            ParseIndexedBlocks(currentHeaders, bufferIndex);
            ParseNamedBlocks(currentHeaders, bufferIndex);
            this.UnregisterMenu = mMemoryStreamMap.Count;
            if (mScreenConfidenceSettings == null)
                this.dataMap = (ushort)QueueHelper.SearchFile(1091335);
            else
                this.dataMap = (ushort)(QueueHelper.ToggleAssistant(1091339) / mScreenConfidenceSettings.A + QueueHelper.ToggleAssistant(1091347));

            // Builds one ConnectionInfo from fixed lookup values; the same instance is stored in
            // the array and in keywordsList, so changing one changes both.
            mConnectionHeaders = new ConnectionInfo[QueueHelper.SearchFile(1091355)];
            ConnectionInfo header = new ConnectionInfo();
            header.ConnectFile = (ushort)QueueHelper.SearchFile(1091359);
            header.SaveTextFile = (ushort)QueueHelper.SearchFile(1091363);
            header.Encoding = (FormEditor)QueueHelper.SearchFile(1091367);
            mConnectionHeaders[QueueHelper.SearchFile(1091371)] = header;
            this.keywordsList = header;
        }

        /// <summary>
        /// Creates a PaneAttribute bound to this instance and returns whatever its DeployEditor
        /// builds for key and data.
        /// </summary>
        protected override GroupManager ProcessActivity(int key, double internalHash, PathBuilder data)
        {
            PaneAttribute batch = new PaneAttribute(this);
            GroupManager document = batch.DeployEditor(key, data);
            return document;
        }

        /// <summary>
        /// Reads one byte at a time into buffer. It stops when the buffer is full, or when a
        /// trigger byte arrives and the bytes before it match the marker text read backwards. At
        /// end of stream ReadByte gives -1, which is stored as 255, so the end of the stream alone
        /// does not stop the loop. The return value is the index of the triggering byte, and
        /// ToggleXmlFile uses it as the header length.
        /// </summary>
        private int ReadHeader(Stream data, byte[] buffer)
        {
            int index = QueueHelper.SearchFile(1091375);
            while (true)
            {
                if (index >= buffer.Length)
                {
                    return index;
                }

                buffer[index] = (byte)data.ReadByte();
                if (buffer[index] == QueueHelper.SearchFile(1091379))
                {
                    string marker = LineManager.ExtractControl(365167);
                    int markerIndex = QueueHelper.SearchFile(1091383);
                    int bufferIndex = index;
                    bool found = QueueHelper.SearchFile(1091387) != 0;
                    // Walks bufferIndex and markerIndex down together, comparing buffer bytes with
                    // marker characters from the end of the marker toward its start; the loop's
                    // exit tests come from lookups.
                    while (bufferIndex < QueueHelper.SearchFile(1091407)
                        ? QueueHelper.SearchFile(1091419) != 0
                        : (markerIndex < QueueHelper.SearchFile(1091411) ? 1 : 0) == QueueHelper.SearchFile(1091415))
                    {
                        if ((buffer[bufferIndex] == marker[markerIndex] ? 1 : 0) == QueueHelper.SearchFile(1091391))
                        {
                            found = QueueHelper.SearchFile(1091395) != 0;
                            break;
                        }

                        bufferIndex -= QueueHelper.SearchFile(1091399);
                        markerIndex -= QueueHelper.SearchFile(1091403);
                    }

                    // Where markerIndex stopped decides whether the match counts, so a mismatch
                    // part-way through the marker leaves found as set by the branch above.
                    if (markerIndex > QueueHelper.SearchFile(1091423))
                    {
                        found = QueueHelper.SearchFile(1091427) != 0;
                    }

                    if (found)
                    {
                        return index;
                    }
                }

                index += QueueHelper.SearchFile(1091431);
            }
        }

        /// <summary>
        /// Skips leading bytes that equal one of three lookup values. It then steps the stream
        /// position back so the first other byte is read again. Finally it reads the rest of the
        /// stream with a single Read call, capped at the buffer length. The returned count is the
        /// body length actually read, which may be less than requested.
        /// </summary>
        private int ReadBody(Stream data, byte[] buffer)
        {
            int current = data.ReadByte();
            while ((current == QueueHelper.SearchFile(1091439) || current == QueueHelper.SearchFile(1091443))
                ? QueueHelper.SearchFile(1091451) != 0
                : current == QueueHelper.SearchFile(1091447))
            {
                current = data.ReadByte();
            }

            // ReadByte has already consumed the first byte that is not skipped; moving Position
            // back puts that byte into the body read below.
            data.Position = data.Position - QueueHelper.SearchFile(1091455);
            int bufferLength = (int)(data.Length - data.Position);
            int size = data.Read(buffer, QueueHelper.SearchFile(1091459), Math.Min(bufferLength, buffer.Length));
            return size;
        }

        /// <summary>
        /// In the decoding branch, each output byte is an input byte XORed with a right shift of
        /// the running state. The state is then updated as (input byte + state) * multiplier +
        /// increment, always from the encoded byte. The first skip positions still advance the
        /// state but are not written. For example, with length 10 and skip 4 the result has 6
        /// bytes, and result[0] comes from data[start + 4]. In the other branch the bytes are
        /// copied unchanged.
        /// </summary>
        private byte[] DecodeBlock(byte[] data, int start, int length, int key, int skip)
        {
            byte[] result = null;
            if ((skip < QueueHelper.SearchFile(1091463) ? 1 : 0) == QueueHelper.SearchFile(1091467))
            {
                // A skip larger than length makes this size negative, and the allocation throws.
                result = new byte[length - skip];
                int multiplier = QueueHelper.SearchFile(1091471);
                int increment = QueueHelper.SearchFile(1091475);
                long state = key;
                for (int i = start; i < start + length; i += QueueHelper.SearchFile(1091487))
                {
                    if ((i - start < skip ? 1 : 0) == QueueHelper.SearchFile(1091479))
                    {
                        // Only the low eight bits of the XOR survive the byte cast.
                        result[i - start - skip] = (byte)(data[i] ^ state >> QueueHelper.SearchFile(1091483));
                    }

                    state = (data[i] + state) * multiplier + increment;
                }
            }
            else
            {
                result = new byte[length];
                Buffer.BlockCopy(data, start, result, QueueHelper.SearchFile(1091491), length);
            }

            return result;
        }

        /// <summary>
        /// Searches for text with a bad-character shift table held in mFileMask. The first loop
        /// gives every entry a default shift equal to the text length. The second loop sets shorter
        /// shifts from each character's position in text. The window is compared from its end
        /// backwards. On a mismatch the window advances by the larger of the mismatch-based shift
        /// and the table shift, and the comparison restarts from the end of text. The search bound
        /// is data.Length, the full array.
        /// </summary>
        private int FindText(byte[] data, int start, int length, string text)
        {
            int textIndex = QueueHelper.SearchFile(1091495);
            for (; textIndex < QueueHelper.SearchFile(1091503); textIndex += QueueHelper.SearchFile(1091499))
            {
                mFileMask[textIndex] = text.Length;
            }

            for (textIndex = QueueHelper.SearchFile(1091507); (textIndex > text.Length ? 1 : 0) == QueueHelper.SearchFile(1091519); textIndex += QueueHelper.SearchFile(1091515))
            {
                mFileMask[text[textIndex - QueueHelper.SearchFile(1091511)]] = text.Length - textIndex;
            }

            int textLength = text.Length;
            int dataLength = data.Length;
            int index = textLength;
            textIndex = index;
            do
            {
                if (data[index - QueueHelper.SearchFile(1091523)] == text[textIndex - QueueHelper.SearchFile(1091527)])
                {
                    index -= QueueHelper.SearchFile(1091531);
                    textIndex -= QueueHelper.SearchFile(1091535);
                }
                else
                {
                    if (textLength - textIndex + QueueHelper.SearchFile(1091539) > mFileMask[data[index - QueueHelper.SearchFile(1091543)]])
                    {
                        index += textLength - textIndex + QueueHelper.SearchFile(1091547);
                    }
                    else
                    {
                        index += mFileMask[data[index - QueueHelper.SearchFile(1091551)]];
                    }

                    textIndex = textLength;
                }
            }
            while (textIndex < QueueHelper.SearchFile(1091555)
                ? QueueHelper.SearchFile(1091563) != 0
                : (index > dataLength ? 1 : 0) == QueueHelper.SearchFile(1091559));

            // Whether the final index lies inside data decides between the lookup sentinel and the
            // index; callers compare the result against a lookup value before using it as a
            // position.
            if ((index < dataLength ? 1 : 0) == QueueHelper.SearchFile(1091567))
            {
                return QueueHelper.SearchFile(1091571);
            }

            return index;
        }

        /// <summary>
        /// Skips separator bytes, given by three lookup values, while position is before end. It
        /// then copies bytes into token until a delimiter byte, end, or a full token buffer. It
        /// returns the position just after the token. A tokenLength of 0 means nothing was read,
        /// and the callers treat that, or reaching end, as the signal to stop.
        /// </summary>
        private int ReadToken(byte[] data, int position, int end, byte[] token, out int tokenLength)
        {
            int count = QueueHelper.SearchFile(1091575);
            while (position >= end
                ? QueueHelper.SearchFile(1091599) != 0
                : (data[position] == QueueHelper.SearchFile(1091583) || data[position] == QueueHelper.SearchFile(1091587))
                    ? QueueHelper.SearchFile(1091595) != 0
                    : data[position] == QueueHelper.SearchFile(1091591))
            {
                position += QueueHelper.SearchFile(1091579);
            }

            while (count < token.Length && (!(position < end && data[position] != QueueHelper.SearchFile(1091611) && data[position] != QueueHelper.SearchFile(1091615))
                ? QueueHelper.SearchFile(1091627) != 0
                : (data[position] == QueueHelper.SearchFile(1091619) ? 1 : 0) == QueueHelper.SearchFile(1091623)))
            {
                token[count] = data[position];
                position += QueueHelper.SearchFile(1091603);
                count += QueueHelper.SearchFile(1091607);
            }

            tokenLength = count;
            return position;
        }

        /// <summary>
        /// Uses the same skip-then-collect pattern as ReadToken and also bounds every read by
        /// data.Length. It then builds an integer from the collected bytes, starting at the last
        /// one. For three bytes b0 b1 b2, with base value c, starting factor f and multiplier m,
        /// the value is (b2 - c) * f + (b1 - c) * f * m + (b0 - c) * f * m * m. No other bytes are
        /// checked, so any byte in the run is folded in as if it were a digit.
        /// </summary>
        private int ReadNumber(byte[] data, int position, int end, byte[] token, out int value)
        {
            int count = QueueHelper.SearchFile(1091631);
            while (position < data.Length && (!(data[position] == QueueHelper.SearchFile(1091639) || data[position] == QueueHelper.SearchFile(1091643) || data[position] == QueueHelper.SearchFile(1091647))
                ? QueueHelper.SearchFile(1091651) != 0
                : position < end))
            {
                position += QueueHelper.SearchFile(1091635);
            }

            while (count < token.Length && position < data.Length && (!(data[position] != QueueHelper.SearchFile(1091663) && data[position] != QueueHelper.SearchFile(1091667) && data[position] != QueueHelper.SearchFile(1091671))
                ? QueueHelper.SearchFile(1091675) != 0
                : position < end))
            {
                token[count] = data[position];
                position += QueueHelper.SearchFile(1091655);
                count += QueueHelper.SearchFile(1091659);
            }

            value = QueueHelper.SearchFile(1091679);
            count -= QueueHelper.SearchFile(1091683);
            int factor = QueueHelper.SearchFile(1091687);
            while ((count < QueueHelper.SearchFile(1091703) ? 1 : 0) == QueueHelper.SearchFile(1091707))
            {
                value = value + (token[count] - QueueHelper.SearchFile(1091691)) * factor;
                factor *= QueueHelper.SearchFile(1091695);
                count -= QueueHelper.SearchFile(1091699);
            }

            return position;
        }

        /// <summary>
        /// Reads a bracketed list of numbers. After skipping leading separators, an open character,
        /// if present, is stepped over. Tokens are then read until one ends in close, which marks
        /// the last value. A token that is only the close character ends the list without adding a
        /// value. Each token is parsed as a double in the invariant culture. A token that fails to
        /// parse still adds 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private double[] ReadNumberArray(byte[] data, int position, int end, char open, char close)
        {
            List<double> values = new List<double>();
            int tokenLength;
            double value;
            bool isLast = QueueHelper.SearchFile(1091723) != 0;
            while (!(data[position] == QueueHelper.SearchFile(1091731) || data[position] == QueueHelper.SearchFile(1091735) || data[position] == QueueHelper.SearchFile(1091739))
                ? QueueHelper.SearchFile(1091743) != 0
                : position < end)
            {
                position += QueueHelper.SearchFile(1091727);
            }

            if (position < end)
            {
                if (data[position] == open)
                {
                    position += QueueHelper.SearchFile(1091747);
                }

                do
                {
                    position = ReadToken(data, position, end, mData, out tokenLength);
                    if (tokenLength == 0 ? QueueHelper.SearchFile(1091755) != 0 : (position < end ? 1 : 0) == QueueHelper.SearchFile(1091751))
                    {
                        break;
                    }

                    // The close character can be attached to the last number, as in a final token
                    // like 5 followed by close; trimming it leaves the number to parse.
                    if (mData[tokenLength - QueueHelper.SearchFile(1091759)] == close)
                    {
                        tokenLength -= QueueHelper.SearchFile(1091763);
                        if (tokenLength == QueueHelper.SearchFile(1091767))
                        {
                            break;
                        }

                        isLast = QueueHelper.SearchFile(1091771) != 0;
                    }

                    double.TryParse(System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1091775), tokenLength), (NumberStyles)QueueHelper.SearchFile(1091779), CultureInfo.InvariantCulture, out value);
                    values.Add(value);
                }
                while ((isLast ? 1 : 0) == QueueHelper.SearchFile(1091783));
            }

            return values.ToArray();
        }

        /// <summary>
        /// Compares lengths first and then each token byte against the matching character of text.
        /// A byte never exceeds 255, so text characters above that can never match.
        /// </summary>
        private bool TokenEquals(byte[] token, int tokenLength, string text)
        {
            if ((tokenLength == text.Length ? 1 : 0) == QueueHelper.SearchFile(1091787))
            {
                return QueueHelper.SearchFile(1091791) != 0;
            }

            for (int i = QueueHelper.SearchFile(1091795); i < tokenLength; i += QueueHelper.SearchFile(1091807))
            {
                if ((token[i] == text[i] ? 1 : 0) == QueueHelper.SearchFile(1091799))
                {
                    return QueueHelper.SearchFile(1091803) != 0;
                }
            }

            return QueueHelper.SearchFile(1091811) != 0;
        }

        /// <summary>
        /// Looks for three keywords in the raw header. The first is followed by a number array that
        /// becomes the affine transform, using six values, when enough are present. The second is
        /// followed by a four-value box stored in propStoreInitialized. The third is followed by a
        /// token that sets mIsWebApp and, depending on it, a list of key-name overrides. Each
        /// keyword is searched for on its own, so a missing one leaves only its field unchanged.
        /// </summary>
        private void ParseHeader(byte[] data, int length)
        {
            int index = FindText(data, QueueHelper.SearchFile(1091823), length, LineManager.ExtractControl(365178));
            if ((index == QueueHelper.SearchFile(1091827) ? 1 : 0) == QueueHelper.SearchFile(1091831))
            {
                double[] matrix = ReadNumberArray(data, index + LineManager.ExtractControl(365178).Length, length, (char)QueueHelper.SearchFile(1091835), (char)QueueHelper.SearchFile(1091839));
                if ((matrix.Length < QueueHelper.SearchFile(1091843) ? 1 : 0) == QueueHelper.SearchFile(1091847))
                {
                    mScreenConfidenceSettings = new AffineTransform(matrix[QueueHelper.SearchFile(1091851)], matrix[QueueHelper.SearchFile(1091855)], matrix[QueueHelper.SearchFile(1091859)], matrix[QueueHelper.SearchFile(1091863)], matrix[QueueHelper.SearchFile(1091867)], matrix[QueueHelper.SearchFile(1091871)]);
                }
            }

            index = FindText(data, QueueHelper.SearchFile(1091875), length, LineManager.ExtractControl(365201));
            if ((index == QueueHelper.SearchFile(1091879) ? 1 : 0) == QueueHelper.SearchFile(1091883))
            {
                double[] box = ReadNumberArray(data, index + LineManager.ExtractControl(365201).Length, length, (char)QueueHelper.SearchFile(1091887), (char)QueueHelper.SearchFile(1091891));
                if ((box.Length < QueueHelper.SearchFile(1091895) ? 1 : 0) == QueueHelper.SearchFile(1091899))
                {
                    this.propStoreInitialized = new ReferenceInfo(box[QueueHelper.SearchFile(1091903)], box[QueueHelper.SearchFile(1091907)], box[QueueHelper.SearchFile(1091911)], box[QueueHelper.SearchFile(1091915)]);
                }
            }

            index = FindText(data, QueueHelper.SearchFile(1091919), length, LineManager.ExtractControl(347941));
            if ((index == QueueHelper.SearchFile(1091923) ? 1 : 0) == QueueHelper.SearchFile(1091927))
            {
                int tokenLength;
                int position = ReadToken(data, index + LineManager.ExtractControl(347941).Length, length, mData, out tokenLength);
                int state = QueueHelper.SearchFile(1091935);
                int code = QueueHelper.SearchFile(1091943);
                mIsWebApp = TokenEquals(mData, tokenLength, LineManager.ExtractControl(365220));
                if ((mIsWebApp ? 1 : 0) == QueueHelper.SearchFile(1091947))
                {
                    int count;
                    // The parsed count only decides whether the override loop runs at all; the
                    // loop itself ends on an empty token, the end of the header, or the end
                    // keyword.
                    int.TryParse(System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1091955), tokenLength), (NumberStyles)QueueHelper.SearchFile(1091959), CultureInfo.InvariantCulture, out count);
                    if (count > QueueHelper.SearchFile(1091963))
                    {
                        while (true)
                        {
                            position = ReadToken(data, position, length, mData, out tokenLength);
                            if (tokenLength == 0 ? QueueHelper.SearchFile(1091971) != 0 : (position < length ? 1 : 0) == QueueHelper.SearchFile(1091967))
                            {
                                break;
                            }

                            // A small state machine. The entry-start token arms it, the next token
                            // that parses as an integer becomes code, and the token after that is
                            // the name. Any other token in the wrong state is ignored unless it is
                            // the end keyword.
                            bool isEntryStart = TokenEquals(mData, tokenLength, LineManager.ExtractControl(26321));
                            if (isEntryStart)
                            {
                                state = QueueHelper.SearchFile(1091975);
                            }
                            else if (state == QueueHelper.SearchFile(1091979))
                            {
                                bool parsed = int.TryParse(System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1091983), tokenLength), (NumberStyles)QueueHelper.SearchFile(1091987), CultureInfo.InvariantCulture, out code);
                                if (parsed)
                                {
                                    state = QueueHelper.SearchFile(1091991);
                                }
                            }
                            else if (state == QueueHelper.SearchFile(1091995))
                            {
                                string name = System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1091999), tokenLength);
                                // Codes outside either table's range are dropped, so a bad code
                                // cannot write past the arrays; the state is still reset below.
                                if (code >= 0 && code < mMainKeys.Length && code < mBackupKeys.Length)
                                {
                                    // Substring drops a fixed-length prefix from the name, and a
                                    // name shorter than that prefix makes Substring throw.
                                    mMainKeys[code] = name.Substring(QueueHelper.SearchFile(1092003));
                                    mBackupKeys[code] = name.Substring(QueueHelper.SearchFile(1092007));
                                }
                                state = QueueHelper.SearchFile(1092011);
                            }
                            else if (TokenEquals(mData, tokenLength, LineManager.ExtractControl(365253)))
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a keyword in the decoded body, steps past it by a fixed offset and parses the next
        /// token as the count of bytes each block decode drops. An unparseable token sets mIndex to
        /// 0, and a missing keyword or an empty token leaves the previous value.
        /// </summary>
        private void ParseSkipLength(byte[] data, int length)
        {
            int index = FindText(data, QueueHelper.SearchFile(1092019), length, LineManager.ExtractControl(365270));
            if (index != QueueHelper.SearchFile(1092023))
            {
                index += QueueHelper.SearchFile(1092027);
                int tokenLength;
                ReadToken(data, index, length, mData, out tokenLength);
                if (tokenLength > QueueHelper.SearchFile(1092035))
                {
                    int.TryParse(System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1092039), tokenLength), (NumberStyles)QueueHelper.SearchFile(1092043), CultureInfo.InvariantCulture, out mIndex);
                }
            }
        }

        /// <summary>
        /// Finds the keyword that starts the indexed section, reads the entry count, then scans
        /// tokens until the entry-start token. The index is then moved back so ParseIndexedBlock
        /// reads that token again as the start of its first entry. Exactly count calls follow, each
        /// advancing the shared index through ref.
        /// </summary>
        private void ParseIndexedBlocks(byte[] data, int length)
        {
            int index = FindText(data, QueueHelper.SearchFile(1092047), length, LineManager.ExtractControl(365283));
            if (index != QueueHelper.SearchFile(1092051))
            {
                index += QueueHelper.SearchFile(1092055);
                int count;
                index = ReadNumber(data, index, length, mData, out count);
                int tokenLength;
                bool found = QueueHelper.SearchFile(1092067) != 0;
                while (true)
                {
                    index = ReadToken(data, index, length, mData, out tokenLength);
                    if (tokenLength == 0 ? QueueHelper.SearchFile(1092075) != 0 : (index < length ? 1 : 0) == QueueHelper.SearchFile(1092071))
                    {
                        break;
                    }

                    found = TokenEquals(mData, tokenLength, LineManager.ExtractControl(26321));
                    if (found)
                    {
                        break;
                    }
                }

                if (found)
                {
                    index -= QueueHelper.SearchFile(1092083);
                    for (int i = QueueHelper.SearchFile(1092087); i < count; i += QueueHelper.SearchFile(1092091))
                    {
                        ParseIndexedBlock(data, length, ref index);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one indexed entry in this order: entry-start token, block number, size, then a
        /// marker token, followed by a fixed offset to the raw bytes. When an early check fails it
        /// returns with position already advanced, and the next call continues from there. Each
        /// decoded block is stored under its number, and trailing separator bytes are skipped so
        /// the next entry starts on a token.
        /// </summary>
        private void ParseIndexedBlock(byte[] data, int length, ref int position)
        {
            int tokenLength;
            position = ReadToken(data, position, length, mData, out tokenLength);
            if (tokenLength == 0 ? QueueHelper.SearchFile(1092103) != 0 : (position < length ? 1 : 0) == QueueHelper.SearchFile(1092099))
            {
                return;
            }

            bool isEntryStart = TokenEquals(mData, tokenLength, LineManager.ExtractControl(26321));
            if ((isEntryStart ? 1 : 0) == QueueHelper.SearchFile(1092107))
            {
                return;
            }

            int blockIndex;
            position = ReadNumber(data, position, length, mData, out blockIndex);
            if ((blockIndex < QueueHelper.SearchFile(1092115) ? 1 : 0) == QueueHelper.SearchFile(1092119))
            {
                int size;
                position = ReadNumber(data, position, length, mData, out size);
                if (size > QueueHelper.SearchFile(1092127))
                {
                    position = ReadToken(data, position, length, mData, out tokenLength);
                    position = position + QueueHelper.SearchFile(1092131);
                    // Written as size > data.Length - position rather than position + size >
                    // data.Length so a large size cannot overflow int; this keeps DecodeBlock's
                    // reads inside data.
                    if (position < 0 || size > data.Length - position)
                    {
                        return;
                    }

                    // Decoding drops mIndex leading bytes, so the stored block holds size - mIndex
                    // bytes.
                    byte[] block = DecodeBlock(data, position, size, QueueHelper.SearchFile(1092135), mIndex);
                    mScreenConfidenceSettingsEntryMap[blockIndex] = block;
                    position = position + size;
                    while (position < data.Length && ((data[position] == QueueHelper.SearchFile(1092143) || data[position] == QueueHelper.SearchFile(1092147))
                        ? QueueHelper.SearchFile(1092151) != 0
                        : position < length))
                    {
                        position = position + QueueHelper.SearchFile(1092139);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the keyword that starts the named section, reads the entry count, skips bytes
        /// equal to one lookup value, then calls ParseNamedBlock count times on the shared index.
        /// </summary>
        private void ParseNamedBlocks(byte[] data, int length)
        {
            int index = FindText(data, QueueHelper.SearchFile(1092155), length, LineManager.ExtractControl(365296));
            if (index != QueueHelper.SearchFile(1092159))
            {
                index += QueueHelper.SearchFile(1092163);
                int count;
                index = ReadNumber(data, index, length, mData, out count);
                while (data[index] == QueueHelper.SearchFile(1092175) ? QueueHelper.SearchFile(1092179) != 0 : index < length)
                {
                    index += QueueHelper.SearchFile(1092171);
                }

                for (int i = QueueHelper.SearchFile(1092183); i < count; i += QueueHelper.SearchFile(1092187))
                {
                    ParseNamedBlock(data, length, ref index);
                }
            }
        }

        /// <summary>
        /// Reads one named entry in this order: name token with its prefix cut, size, marker token,
        /// then a fixed offset to the raw bytes. The decoded block is stored by name, so a repeated
        /// name replaces the earlier block. Afterwards it reads one trailing token and skips
        /// separator bytes, leaving position on the next entry.
        /// </summary>
        private void ParseNamedBlock(byte[] data, int length, ref int position)
        {
            if (position >= data.Length
                ? QueueHelper.SearchFile(1092199) != 0
                : (data[position] == QueueHelper.SearchFile(1092191) ? 1 : 0) == QueueHelper.SearchFile(1092195))
            {
                return;
            }

            int tokenLength;
            position = ReadToken(data, position, length, mData, out tokenLength);
            string name = System.Text.Encoding.UTF8.GetString(mData, QueueHelper.SearchFile(1092207), tokenLength);
            name = name.Substring(QueueHelper.SearchFile(1092211));
            int size;
            position = ReadNumber(data, position, length, mData, out size);
            position = ReadToken(data, position, length, mData, out tokenLength);
            position = position + QueueHelper.SearchFile(1092219);
            // Rejects a negative size or position as well as a block running past data, using the
            // same subtraction form so the check itself cannot overflow.
            if (size < 0 || position < 0 || size > data.Length - position)
            {
                return;
            }

            byte[] block = DecodeBlock(data, position, size, QueueHelper.SearchFile(1092223), mIndex);
            mMemoryStreamMap[name] = block;
            position = position + size;
            position = ReadToken(data, position, length, mData, out tokenLength);
            while (position < data.Length && (!(data[position] == QueueHelper.SearchFile(1092231) || data[position] == QueueHelper.SearchFile(1092235) || data[position] == QueueHelper.SearchFile(1092239))
                ? QueueHelper.SearchFile(1092243) != 0
                : position < length))
            {
                position = position + QueueHelper.SearchFile(1092227);
            }
        }

        /// <summary>
        /// Returns key unchanged; this class applies no remapping to keys.
        /// </summary>
        internal override int UnregisterTemplate(int key)
        {
            return key;
        }
    }
}
