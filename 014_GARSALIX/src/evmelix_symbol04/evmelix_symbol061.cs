/*
 * Parses a Type 1 font program from a stream into an encoding table, a font matrix scale, and
 * decrypted Subrs and CharStrings byte arrays. dbz drives the parse: the clear-text part is read
 * up to and including "eexec", and the rest is decrypted with key 55665, dropping 4 leading bytes.
 * The clear text then yields FontMatrix, FontBBox and Encoding, and the decrypted text yields
 * lenIV, then each Subrs entry and each CharStrings entry, each decrypted again with key 4330. dbz
 * must run before the lookups, which return null for an unknown name or index. It can run only
 * once per instance, because the fields are added with Dictionary.Add. Until it runs, Encoding
 * holds the built-in defaults and FontMatrixScale is 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace evmelix_symbol04 {
    /// <summary>
    /// Type1字体的解析器
    /// </summary>
    internal class evmelix_symbol061 {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fontStream"></param>
        public evmelix_symbol061(Stream fontStream) : this(fontStream, 0, 0, 0) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fontStream"></param>
        /// <param name="clearTextLength"></param>
        /// <param name="encryptedLength"></param>
        /// <param name="fixedLength"></param>
        public evmelix_symbol061(Stream fontStream, int clearTextLength, int encryptedLength, int fixedLength) {
            // The one-argument constructor passes 0 for all three lengths.
            m_FontStream = fontStream;
            m_ClearTextLength = clearTextLength;
            m_EncryptedLength = encryptedLength;
            m_FixedLength = fixedLength;
            m_FontMatrixScale = 1;

            m_Fields = new Dictionary<string, object>();
            m_Subrs = new Dictionary<int, byte[]>();
            m_CharStrings = new Dictionary<string, byte[]>();
            // The number of leading decrypted bytes dropped from each Subr and CharString, unless
            // /lenIV gives another value.
            m_LengthIV = 4;

            // Every slot starts as .notdef. am.vr then overrides slots with '|'-separated entries
            // of the form name*code, so an entry such as name*65 sets slot 65. Empty entries are
            // skipped, and a code outside 0..255 throws.
            m_Encoding = new string[256];
            for (int i = 0; i < m_Encoding.Length; i++) {
                m_Encoding[i] = ".notdef";
            }

            string[] entries = global::evmelix_symbol081.am.vr.Split("|".ToCharArray());
            for (int i = 0; i < entries.Length; i++) {
                if (entries[i].Length > 0) {
                    string[] parts = entries[i].Split("*".ToCharArray());
                    int code = int.Parse(parts[1]);
                    m_Encoding[code] = parts[0];
                }
            }
        }

        private Stream m_FontStream;
        private int m_ClearTextLength;
        private int m_EncryptedLength;
        private int m_FixedLength;
        /// <summary>
        /// Holds the /FontMatrix and /FontBBox text as found in the clear text.
        /// </summary>
        private Dictionary<string, object> m_Fields;
        private Dictionary<int, byte[]> m_Subrs;
        private Dictionary<string, byte[]> m_CharStrings;
        private double m_FontMatrixScale;
        private string[] m_Encoding;
        private int m_LengthIV;

        /// <summary>
        /// 获取字型矩阵的比例因子
        /// </summary>
        public double FontMatrixScale {
            get { return m_FontMatrixScale; }
        }

        /// <summary>
        /// 获取编码数组
        /// </summary>
        public string[] Encoding {
            get { return m_Encoding; }
        }

        /// <summary>
        /// 在指定的字节数组中搜索指定的字节序列
        /// </summary>
        /// <param name="array"></param>
        /// <param name="itemToFind"></param>
        private int m_IndexOf(byte[] array, byte[] itemToFind) {
            // Horspool-style search. last[b] is how far the window may shift when byte b sits
            // under its last position, that is the distance from b's rightmost occurrence to the
            // end of itemToFind (0 for the final byte, the full length for absent bytes). Bytes
            // are compared right to left.
            if (itemToFind.Length == 0 || array.Length < itemToFind.Length) {
                return -1;
            }

            int[] last = new int[256];

            for (int i = 0; i < 256; i++) {
                last[i] = itemToFind.Length;
            }

            for (int i = 1; i <= itemToFind.Length; i++) {
                last[itemToFind[i - 1]] = itemToFind.Length - i;
            }

            int positionToLook, iteration, arrayLength, itemToFindLength;
            arrayLength = array.Length;
            itemToFindLength = itemToFind.Length;
            // Example: finding "ab" in "xxab" compares 'x' with 'b' and shifts by last['x'] = 2 to
            // position 4. There 'b' and then 'a' match, stepping back to 2, which is the match
            // start returned.
            positionToLook = itemToFindLength;
            iteration = positionToLook;

            do {
                if (array[positionToLook - 1] == itemToFind[iteration - 1]) {
                    positionToLook--;
                    iteration--;
                }
                else {
                    if (itemToFindLength - iteration + 1 > last[array[positionToLook - 1]]) {
                        positionToLook += itemToFindLength - iteration + 1;
                    }
                    else {
                        positionToLook += last[array[positionToLook - 1]];
                    }

                    iteration = itemToFindLength;
                }
            } while (iteration >= 1 && positionToLook <= arrayLength);

            // A window that has moved past the end of the array means no match.
            if (positionToLook >= arrayLength) {
                return -1;
            }
            return positionToLook;
        }

        /// <summary>
        /// 解密指定的命令
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="key"></param>
        /// <param name="seedLength"></param>
        private byte[] m_DecryptCommand(byte[] cipherText, int key, int seedLength) {
            return m_DecryptCommand(cipherText, 0, cipherText.Length, key, seedLength);
        }

        /// <summary>
        /// 解密指定的命令
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <param name="key"></param>
        /// <param name="seedLength"></param>
        private byte[] m_DecryptCommand(byte[] cipherText, int index, int count, int key, int seedLength) {
            // An out-of-range start gives an empty result. count is clamped to the bytes left, and
            // if that is shorter than seedLength there is nothing to keep.
            if (index < 0 || index > cipherText.Length) {
                return new byte[0];
            }

            if (count > cipherText.Length - index) {
                count = cipherText.Length - index;
            }

            if (count < 0 || count < seedLength) {
                return new byte[0];
            }

            // The output has count minus seedLength bytes: with count 10 and seedLength 4, the
            // first four decrypted bytes only advance r and six bytes are returned.
            byte[] plaintext = new byte[count - seedLength];
            int c1 = 52845;
            int c2 = 22719;
            long r = key;

            for (int i = index; i < index + count; i++) {
                if (i - index >= seedLength) {
                    plaintext[i - index - seedLength] = (byte)(cipherText[i] ^ (r >> 8));
                }
                // r is never cut to 16 bits. Each output byte uses bits 8 to 15 of r, and the low
                // 16 bits of the sum and the product depend only on the low 16 bits of their
                // inputs, so the output equals that of a 16-bit register. Overflow of the long
                // keeps those bits in the default unchecked context.
                r = ((cipherText[i] + r) * c1 + c2);
            }

            return plaintext;
        }
        /// <summary>
        /// 读取明文部分
        /// </summary>
        /// <param name="reader"></param>
        private byte[] m_ReadClearTextSection(BinaryReader reader) {
            // Bytes are collected until the last five read are "eexec", checked only when a 'c'
            // arrives, and the marker stays in the result; a stream without the marker ends in
            // EndOfStreamException from ReadByte.
            List<byte> temp = new List<byte>(256);

            while (true) {
                byte b = reader.ReadByte();

                temp.Add(b);
                if (b == (byte)'c') {
                    string p = "eexec";
                    int j = 4;
                    int i = temp.Count - 1;
                    bool r = true;

                    for (; i >= 0 && j >= 0; i--, j--) {
                        if (temp[i] != p[j]) {
                            r = false;
                            break;
                        }
                    }

                    // j > 0 means fewer than five bytes were available, so there is no match.
                    if (j > 0) {
                        r = false;
                    }

                    if (r) {
                        break;
                    }
                }
            }
            return temp.ToArray();
        }

        /// <summary>
        /// 读取加密部分
        /// </summary>
        /// <param name="reader"></param>
        private byte[] m_ReadEncryptedSection2(BinaryReader reader) {
            byte b = reader.ReadByte();

            // Only spaces, LF and CR are skipped; the position then steps back one byte so the
            // first data byte is kept, which needs a seekable stream.
            while (b == ' ' || b == '\n' || b == '\r') {
                b = reader.ReadByte();
            }

            reader.BaseStream.Position = reader.BaseStream.Position - 1;
            return reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position));
        }

        /// <summary>
        /// 从字体程序中获取一些有用的信息
        /// </summary>
        /// <param name="clearText"></param>
        private void m_GetExtraInfoFromClearText(byte[] clearText) {
            #region 计算字型矩阵的比例因子

            // windows-1252 maps each byte to exactly one char, so a string offset such as i is
            // also a byte offset and can be passed to the byte-based czw calls.
            string text = System.Text.Encoding.GetEncoding("windows-1252").GetString(clearText);
            int i = text.IndexOf("/FontMatrix");
            if (i != -1) {
                int end = i + "/FontMatrix".Length;
                int j = text.IndexOf("]", end);
                if (j != -1) {
                    // The text runs from after the key up to and including the first ']', e.g.
                    // "[0.001 0 0 0.001 0 0]"; its first number times 1000 becomes the scale, so
                    // 0.001 gives 1.
                    string matrix = text.Substring(end, j - end + 1).Trim();

                    // Add throws if the key already exists, which is why dbz can run only once per
                    // instance.
                    m_Fields.Add("/FontMatrix", matrix);
                    double[] values = evmelix_symbol091.evmelix_symbol07.czj(System.Text.Encoding.ASCII.GetBytes(matrix));
                    if (values != null && values.Length > 0) {
                        m_FontMatrixScale = values[0] * 1000;
                    }
                }
            }
            #endregion

            #region 读取FontBBox字段
            i = text.IndexOf("/FontBBox");
            if (i != -1) {
                int j = i + "/FontBBox".Length;
                int k = text.IndexOf("}", j);
                if (k != -1) {
                    // The text up to the first '}' is kept with braces turned into brackets: "{0
                    // -200 1000 900}" becomes "[0 -200 1000 900]".
                    string box = text.Substring(j, k - j + 1).Replace("{", "[");
                    m_Fields.Add("/FontBBox", box.Replace("}", "]"));
                }
            }

            #endregion

            #region 读取编码数组
            i = text.IndexOf("/Encoding");
            if (i != -1) {
                i = i + "/Encoding".Length;
                int end;

                string encodingToken = evmelix_symbol091.evmelix_symbol07.czw(clearText, i, out end);
                // StandardEncoding keeps the defaults, and a number, as in "256 array", starts
                // reading dup entries; any other token is ignored.
                if (encodingToken != "StandardEncoding") {
                    int size = 0;
                    bool isArray = int.TryParse(encodingToken, out size);
                    if (isArray) {
                        int state = -1;
                        int chctl = 0;

                        // The token after the size is consumed before the loop, which stops at
                        // readonly or when no more tokens come.
                        string token = evmelix_symbol091.evmelix_symbol07.czw(clearText, end, out end);
                        while (token != "readonly") {
                            token = evmelix_symbol091.evmelix_symbol07.czw(clearText, end, out end);
                            if (token == null || token.Length == 0) {
                                break;
                            }
                            // State 1 follows dup and state 2 follows a code, so "dup 65 /A put"
                            // stores "A", slash removed, in slot 65. Codes outside 0..255 are
                            // dropped, and a non-numeric token after dup keeps the state waiting
                            // for a code.
                            if (token == "dup") {
                                state = 1;
                            }
                            else if (state == 1) {
                                bool isCode = int.TryParse(token, out chctl);
                                if (isCode) {
                                    state = 2;
                                }
                            }
                            else if (state == 2) {
                                string glyphName = token;

                                if (chctl >= 0 && chctl < m_Encoding.Length) {
                                    m_Encoding[chctl] = glyphName.Substring(1);
                                }
                                state = -1;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 读取子程序
        /// </summary>
        /// <param name="plaintext"></param>
        /// <param name="index"></param>
        private void m_ReadCharString(byte[] plaintext, ref int index) {
            // Expects an entry shaped as "dup <index> <length> <token>" followed by binary data; a
            // first token other than dup leaves index just after that token.
            string dup = evmelix_symbol091.evmelix_symbol07.czw(plaintext, index, out index);

            if (dup != "dup") {
                return;
            }

            int subrNumber = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, index, out index);
            int numBytes = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, index, out index);
            dup = evmelix_symbol091.evmelix_symbol07.czw(plaintext, index, out index);

            if (numBytes < 0) {
                return;
            }

            // Bytes accepted by evmelix_symbol01, other than 0, are skipped before the data
            // starts.
            while (index < plaintext.Length && evmelix_symbol091.evmelix_symbol07.evmelix_symbol01(plaintext[index]) && plaintext[index] != 0) {
                index = index + 1;
            }

            // The data is decrypted with key 4330 and its first m_LengthIV bytes are dropped; an
            // entry whose length runs past the end is cut to what is left.
            byte[] temp = m_DecryptCommand(plaintext, index, numBytes, 4330, m_LengthIV);

            m_Subrs[subrNumber] = temp;
            // index moves past the data and then to the end of the line, so the next call starts
            // at the following dup.
            index = index + Math.Min(numBytes, plaintext.Length - index);

            while (index < plaintext.Length && plaintext[index] != '\n' && plaintext[index] != '\r') {
                index = index + 1;
            }
        }

        /// <summary>
        /// 读取包含子程序定义的块
        /// </summary>
        /// <param name="plaintext"></param>
        private void m_ReadBlueSubrs(byte[] plaintext) {
            // Finds /Subrs, reads the count after it, and skips tokens until the first dup.
            int i = m_IndexOf(plaintext, System.Text.Encoding.ASCII.GetBytes("/Subrs"));
            if (i == -1) {
                return;
            }

            i += "/Subrs".Length;
            int number = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, i, out i);

            string n = evmelix_symbol091.evmelix_symbol07.czw(plaintext, i, out i);
            while (n != "dup") {
                n = evmelix_symbol091.evmelix_symbol07.czw(plaintext, i, out i);
                if (n.Length == 0) {
                    break;
                }
            }

            if (n == "dup") {
                // index steps back over dup so m_ReadCharString reads it again as its opening
                // token.
                i -= "dup".Length;
                for (int j = 0; j < number; j++) {
                    int start = i;
                    m_ReadCharString(plaintext, ref i);
                    // Stops early when an entry makes no progress or the data is used up, so a
                    // count larger than the entries present ends at the end of the data.
                    if (i == start || i >= plaintext.Length) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 读取单个的字形描述
        /// </summary>
        /// <param name="plaintext"></param>
        /// <param name="index"></param>
        private void m_ReadGlyph(byte[] plaintext, ref int index) {
            // Entries have the form "/name <length> <token> <data> <token>"; a byte other than '/'
            // at index ends reading.
            if (index >= plaintext.Length || plaintext[index] != '/') {
                return;
            }

            string n = evmelix_symbol091.evmelix_symbol07.czw(plaintext, index, out index);
            n = n.Substring(1);
            int len = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, index, out index);
            if (len < 0) {
                return;
            }
            evmelix_symbol091.evmelix_symbol07.czw(plaintext, index, out index);
            // Skips the single byte between the token before the data and the data itself.
            index = index + 1;

            byte[] temp = m_DecryptCommand(plaintext, index, len, 4330, m_LengthIV);

            m_CharStrings[n] = temp;
            // When the data reaches the end, what was available is stored and index moves to the
            // end so the caller stops.
            if (index >= plaintext.Length || len >= plaintext.Length - index) {
                index = plaintext.Length;
                return;
            }
            index = index + len;
            evmelix_symbol091.evmelix_symbol07.czw(plaintext, index, out index);

            while (index < plaintext.Length && evmelix_symbol091.evmelix_symbol07.evmelix_symbol01(plaintext[index])) {
                index = index + 1;
            }
        }

        /// <summary>
        /// 读取包含字形描述的块
        /// </summary>
        /// <param name="plaintext"></param>
        private void m_ReadCharStrings(byte[] plaintext) {
            // Finds /CharStrings, reads the count, and moves to the first '/' before reading
            // entries.
            int i = m_IndexOf(plaintext, System.Text.Encoding.ASCII.GetBytes("/CharStrings"));
            if (i == -1) {
                return;
            }

            i += "/CharStrings".Length;
            int number = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, i, out i);
            while (i < plaintext.Length && plaintext[i] != '/') {
                i++;
            }

            for (int j = 0; j < number; j++) {
                int start = i;
                m_ReadGlyph(plaintext, ref i);
                if (i == start || i >= plaintext.Length) {
                    break;
                }
            }
        }

        /// <summary>
        /// 查看是否定义了"lenIV"的值，如果定义了，则使用该值，否则使用缺省的4
        /// </summary>
        /// <param name="plaintext"></param>
        private void m_CheckForlenIV(byte[] plaintext) {
            // Without /lenIV the default of 4 stays.
            int indexOfLenIV = m_IndexOf(plaintext, System.Text.Encoding.ASCII.GetBytes("/lenIV"));
            if (indexOfLenIV == -1) {
                return;
            }

            indexOfLenIV += "/lenIV".Length;
            m_LengthIV = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(plaintext, indexOfLenIV, out indexOfLenIV);
        }

        /// <summary>
        /// 获取指定字形名称的字形描述字节码
        /// </summary>
        /// <param name="name"></param>
        public byte[] evmelix_symbol00(string name) {
            byte[] outline = null;

            // A name that is not present gives null.
            if (m_CharStrings.ContainsKey(name)) {
                outline = m_CharStrings[name];
            }
            return outline;
        }

        /// <summary>
        /// 获取指定索引的子程序的字节码
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] evmelix_symbol00(int index) {
            byte[] outline = null;

            // An index that is not present gives null.
            if (m_Subrs.ContainsKey(index)) {
                outline = m_Subrs[index];
            }
            return outline;
        }

        /// <summary>
        /// 解析字体
        /// </summary>
        public void dbz() {
            // The reader is not disposed here, so the stream stays open and remains the caller's
            // to close.
            BinaryReader reader = new BinaryReader(m_FontStream);

            #region 读取明文部分和加密部分
            byte[] clearText = m_ReadClearTextSection(reader);
            byte[] encryptText = m_ReadEncryptedSection2(reader);
            reader = null;

            // The whole encrypted part is decrypted with key 55665 and its first four bytes are
            // dropped.
            byte[] plaintext = m_DecryptCommand(encryptText, 55665, 4);
            #endregion

            m_GetExtraInfoFromClearText(clearText);

            #region 分析charstrings和subrs

            // lenIV is read before Subrs and CharStrings, because both decrypt with m_LengthIV.
            m_CheckForlenIV(plaintext);

            m_ReadBlueSubrs(plaintext);

            m_ReadCharStrings(plaintext);

            #endregion
        }
    }
}
