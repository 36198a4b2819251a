/*
 * Static helpers for byte searching and comparison, character classes, #XX name escaping and
 * unescaping, array filling and random values. ResolveDisk uses OpenIcon and ResolvePartition to
 * decide which characters to escape, and ClearEditor turns #XX pairs back into characters. The
 * private constructor keeps the class from being instantiated.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class DirectoryLoader
    {
        private DirectoryLoader()
		{
		}
        #region Operations

        /// <summary>
        /// The 62 letters and digits from which ConnectQueue picks.
        /// </summary>
        static string set = @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// 在指定数组中搜索指定的字符串
        /// </summary>
        /// <param name="big">指定数组</param>
        /// <param name="startIndex">开始搜索的位置</param>
        /// <param name="small">指定字符串</param>
        internal static int CloneServer(byte[] big, int startIndex, byte[] small)
        {
            // Skip search using a bad-character table. For each byte of small, table holds its
            // distance from the end, counted at its rightmost occurrence; bytes absent from small
            // keep 0. Searching 'xxabc' for 'abc' from 0: 'c' mismatches big[2]='a', and
            // table['a']=2 gives a shift of 2-3+1+2 = 2. The window at 2 then matches, so 2 is
            // returned. The shift is at least 1. An empty small returns startIndex when that does
            // not exceed big.Length, and no match returns -1.
            int i = 0;
            byte[] table = new byte[256];
            for (i = 0; i < small.Length; ++i)
            {
                table[small[i]] = (byte)(small.Length - i - 1);
            }

            i = startIndex;
            while (i <= big.Length - small.Length)
            {
                int j = small.Length - 1;
                while (j >= 0 && small[j] == big[i + j])
                    j--;
                if (j < 0)
                    return i;
                else
                    i += System.Math.Max(table[big[i + j]] - small.Length + 1 + j, 1);
            }
            return -1;
        }
        /// <summary>
        /// 判断字符串是否匹配
        /// </summary>
        internal static bool AddAddin(byte[] big, int bigOffset, byte[] small, int smallOffset, int len)
        {
            // Compares len bytes from each offset and stops at the first difference, so len 0
            // returns true. Offsets are not checked, so a range past either array's end throws
            // IndexOutOfRangeException.
            bool isMatch = true;
            for (int i = 0; i < len; i++)
                if (big[bigOffset + i] != small[smallOffset + i])
                {
                    isMatch = false;
                    break;
                }
            return isMatch;
        }
        /// <summary>
        /// 判断指定的字符是否为空白字符
        /// </summary>
        /// <param name="ch"></param>
        internal static bool ResolvePartition(int ch)
        {
            // The codes are NUL, space, tab, CR, LF and form feed.
            if (ch == 0 || ch == 32 || ch == 9 || ch == 13 || ch == 10 || ch == 12)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 判断是否为分隔符
        /// </summary>
        /// <param name="ch"></param>
        internal static bool OpenIcon(int ch)
        {
            // 是否为：()<>[]{}/
            if ((ch == 40) ||
                (ch == 41) ||
                (ch == 60) ||
                (ch == 62) ||
                (ch == 91) ||
                (ch == 93) ||
                (ch == 123) ||
                (ch == 125) ||
                (ch == 47))
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 将给定的名称编码为 #XX 转义形式的字符串
        /// </summary>
        /// <param name="str"></param>
        internal static string ResolveDisk(string str)
        {
            return ResolveDisk(str, false);
        }
        /// <summary>
        /// 将给定的名称编码为 #XX 转义形式的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ignorePath"></param>
        internal static string ResolveDisk(string str, bool ignorePath)
        {
            // With ignorePath, the first character of str is not examined and a '/' is written in
            // its place. A character is escaped when it is a delimiter, whitespace, above 127, '#'
            // or '%'. For 'A B' the space gives 'A#20B'.
            StringBuilder builder = new StringBuilder(ignorePath ? @"/" : "");
            int i = ignorePath ? 1 : 0;

            while (i < str.Length)
            {
                if (OpenIcon(str[i]) || ResolvePartition(str[i]) || str[i] > 127 || str[i] == '#' || str[i] == '%')
                {
                    // Characters up to 255 are written as their own code, so U+00E9 gives #E9.
                    // Higher ones are written as their UTF-8 bytes, so U+20AC gives #E2#82#AC. A
                    // surrogate pair is encoded together, and i moves past both halves through n -
                    // 1 plus the loop's own increment.
                    if (str[i] > 255)
                    {
                        int n = char.IsSurrogatePair(str, i) ? 2 : 1;
                        foreach (byte b in Encoding.UTF8.GetBytes(str.Substring(i, n)))
                            builder.AppendFormat(CultureInfo.InvariantCulture, "#{0:X2}", b);
                        i += n - 1;
                    }
                    else
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "#{0:X2}", (byte)str[i]);
                    }
                }
                else
                {
                    builder.Append(str[i]);
                }
                i++;
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取已被 #XX 转义编码的字符串的解码形式
        /// </summary>
        /// <param name="str"></param>
        internal static string ClearEditor(string str)
        {
            if (str == null)
            {
                return "";
            }

            StringBuilder builder1 = new StringBuilder();

            for (int i = 0; i < str.Length; i++)
            {
                // Only a '#' followed by at least two more characters is decoded, and a shorter
                // tail stays as written. Each pair becomes one char with that byte value, and a
                // pair that is not hex makes int.Parse throw FormatException.
                if (str[i] == '#' && i + 2 < str.Length)
                {
                    int encodedValue = int.Parse(str.Substring(i + 1, 2), NumberStyles.HexNumber);
                    builder1.Append((char)encodedValue);
                    i += 2;
                }
                else
                {
                    builder1.Append(str[i]);
                }
            }
            return builder1.ToString();
        }
        /// <summary>
        /// 用指定的字节填充数组
        /// </summary>
        /// <param name="array"></param>
        /// <param name="value"></param>
        internal static void UncheckForm(byte[] array, byte value)
        {
            // Sets the first 32 bytes directly, then doubles the filled prefix with BlockCopy.
            // This relies on setindex equalling startIndex on each pass, so the source range is
            // always already filled. For length 100: bytes 0-31 are set, 32 bytes are copied to
            // 32-63, then 36 bytes to 64-99.
            int startIndex = 32;
            int setindex = 0;
            int copylen = System.Math.Min(startIndex, array.Length);

            while (setindex < copylen)
            {
                array[setindex++] = value;
            }

            copylen = array.Length;

            while (setindex < copylen)
            {
                Buffer.BlockCopy(array, 0, array,
                                 setindex, System.Math.Min(startIndex, copylen - setindex));
                setindex += startIndex;
                startIndex *= 2;
            }
        }
        /// <summary>
        /// 生成指定长度的随机字节
        /// </summary>
        /// <param name="cnt"></param>
        internal static byte[] AddProcess(int cnt)
        {
            // Fills the array with cryptographic random bytes, and cnt 0 gives an empty array.
            byte[] tmp = new byte[cnt];

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(tmp);
            }

            return tmp;
        }

        internal static string ConnectQueue(int length)
        {
            // System.Random is seeded from memory use and two clocks, with the sum truncated to
            // int. Each position picks one of the 62 characters in set, and a length of 0 or less
            // gives an empty string.
            long seed = System.GC.GetTotalMemory(false);
            System.DateTime now = System.DateTime.Now;

            System.Random rndseed = new System.Random((int)(seed + now.Ticks + System.Environment.TickCount));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(DirectoryLoader.set[rndseed.Next(62)]);
            }
            return sb.ToString();
        }

        internal static TEnum BuildTextFile<TEnum>(string str, TEnum defaultValue)
        {
            // The first character of str, such as a leading '/', is dropped before matching.
            // IsDefined needs an exact, case-sensitive member name. A string of one character or
            // less, or a name that does not match, returns defaultValue. A null str throws
            // NullReferenceException, and a TEnum that is not an enum throws from IsDefined.
            TEnum myEnumFlag = defaultValue;
            if (str.Length > 1)
            {
                str = str.Substring(1);
                if (System.Enum.IsDefined(typeof(TEnum), str))
                {
                    myEnumFlag = (TEnum)System.Enum.Parse(typeof(TEnum), str, true);
                }
            }
            return myEnumFlag;
        }
        #endregion
    }
}
