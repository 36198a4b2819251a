/*
 * Static helpers for byte and string work: a byte-pattern search, a ranged byte comparison, tests
 * for PDF whitespace and delimiters, escaping and unescaping of names with '#', filling a buffer
 * with one byte, random bytes and strings, and enum parsing. The escaping routine relies on the
 * whitespace and delimiter tests to decide which characters go through a format string. The file
 * also declares an attribute class whose four settable properties default to true or to a fixed
 * string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Provides string manipulation methods used in the library for various purposes 
	/// </summary>
    internal class IconFactory
    {
        //do not use
        private IconFactory() { }

        /// <summary>
        /// Returns the index of the first match of pattern in input at or after offs, or -1. The
        /// table holds each pattern byte's distance from its last occurrence to the pattern end;
        /// bytes not in the pattern keep 0. Example: pattern "abc" in "xxabc" at i=0 compares 'c'
        /// with 'a', whose entry is 2, so i advances by max(2-3+1+2, 1) = 2, and the match is found
        /// at i=2.
        /// </summary>
        internal static int ToggleFile(byte[] input, int offs, byte[] pattern)
        {
            int c;
            int i;
            int[] badCharSkip = new int[256];
            for (c = 0; c < pattern.Length; c++)
            {
                badCharSkip[pattern[c]] = pattern.Length - c - 1;
            }

            for (i = offs; i <= input.Length - pattern.Length; )
            {
                for (c = pattern.Length - 1; c >= 0 && pattern[c] == input[i + c]; c--) ;

                if (c < 0) return i;

                i += System.Math.Max(badCharSkip[input[i + c]] - pattern.Length + 1 + c, 1);
            }

            return -1;
        }

        /// <summary>
        /// Returns true when len bytes of input from inOffs equal len bytes of pattern from
        /// patOffs; len 0 gives true. Both ranges must lie inside their arrays.
        /// </summary>
        internal static bool FreePciture(byte[] input, int inOffs, byte[] pattern, int patOffs, int len)
        {
            bool found = true;
            for (int k = 0; k < len; k++)
            {
                if (input[inOffs + k] != pattern[patOffs + k])
                {
                    found = false;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// True for the six whitespace codes of PDF syntax: NUL, tab, line feed, form feed,
        /// carriage return and space.
        /// </summary>
        internal static bool UncheckAssembly(int c)
        {
            switch (c)
            {
                case 0:
                case 9:
                case 10:
                case 12:
                case 13:
                case 32:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for the PDF delimiters except '%', which the escaping routine tests on its own.
        /// </summary>
        internal static bool HideAssistant(int c)
        {
            switch (c)
            {
                case '(':
                case ')':
                case '<':
                case '>':
                case '[':
                case ']':
                case '{':
                case '}':
                case '/':
                    return true;
                default:
                    return false;
            }
        }

        internal static string ConnectAssistant(string s)
        {
            return ConnectAssistant(s, false);
        }

        /// <summary>
        /// Each delimiter, whitespace, non-ASCII, '#' or '%' character is written through a format
        /// string as a byte; every other character is copied. With fn set, the output starts with a
        /// fixed string and str[0] is skipped. Characters above 255 lose their high bits in the
        /// byte cast.
        /// </summary>
        internal static String ConnectAssistant(String str, bool fn)
        {
			StringBuilder sb = new StringBuilder(fn ? AddinList.ToggleFile(177) : "");
			int start = fn ? 1 : 0;
            for (int i = start; i < str.Length; i++)
            {
                if (IconFactory.HideAssistant(str[i]) || IconFactory.UncheckAssembly(str[i])
                    || str[i] > 127 || str[i] == '#' || str[i] == '%')
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, AddinList.ToggleFile(443088), (byte)str[i]);
                }
                else
                {
                    sb.Append(str[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses the escaping: '#' followed by two characters is read as a hex byte, so "A#20B"
        /// gives "A B". A '#' with fewer than two characters after it is copied as is. Non-hex
        /// digits make int.Parse throw, and null gives an empty string.
        /// </summary>
        internal static String ClearDatabase(String str)
        {
            if (str == null)
                return String.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '#' && i + 2 < str.Length)
                {
                    int val = int.Parse(str.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber);
                    sb.Append((char)val);
                    i += 2;
                }
                else
                {
                    sb.Append(str[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets the first 32 bytes one by one, then copies the filled prefix forward in blocks that
        /// double each time. Example for 100 bytes: bytes 0-31 are set, then 32 are copied to
        /// 32-63, then min(64, 36) = 36 to 64-99. The source never reaches start, so the copies do
        /// not overlap.
        /// </summary>
        internal static void TestDeployment(byte[] buf, byte b)
        {
            int blockSize = 32;
            int start = 0;
            int end = Math.Min(blockSize, buf.Length);

            while (start < end)
            {
                buf[start++] = b;
            }

            end = buf.Length;
            while (start < end)
            {
                System.Buffer.BlockCopy(buf, 0, buf, start, Math.Min(blockSize, end - start));
                start += blockSize;
                blockSize *= 2;
            }
        }

        internal static byte[] ConnectDisk(int size)
        {
            byte[] data = new byte[size];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(data);
            }
            return data;
        }

        /// <summary>
        /// Builds size characters, each picked by System.Random from the first 62 of randomChars.
        /// The seed is the heap size plus the current ticks plus Environment.TickCount, rather than
        /// the cryptographic generator that ConnectDisk uses.
        /// </summary>
        internal static String NavigateProject(int size)
        {
            long memeory = GC.GetTotalMemory(false);
            DateTime dt = DateTime.Now;
            Random rnd = new Random((int)(memeory + dt.Ticks + Environment.TickCount));
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < size; i++)
            {
                sb.Append(IconFactory.randomChars[rnd.Next(62)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns def when value has one character or none. Otherwise the first character is
        /// dropped and the rest is matched against the names of enum T. IsDefined compares names
        /// case-sensitively, so the ignoreCase flag of Enum.Parse never changes the result. A T
        /// that is not an enum makes IsDefined throw.
        /// </summary>
        internal static T ClonePackage<T>(string value, T def)
        {
            T retVal = def;

            if (value.Length > 1)
            {
                value = value.Substring(1);
                if (Enum.IsDefined(typeof(T), value))
                {
                    retVal = (T)Enum.Parse(typeof(T), value, true);
                }
            }
            return retVal;
        }
        /// <summary>
        /// NavigateProject indexes this up to 61, so it must hold at least 62 characters.
        /// </summary>
        private static String randomChars = AddinList.ToggleFile(443103);
    }

	/// <summary>
	/// Attribute to enable/disable obfuscation feature.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly |
					AttributeTargets.Class |
					AttributeTargets.Struct |
					AttributeTargets.Enum |
					AttributeTargets.Method |
					AttributeTargets.Property |
					AttributeTargets.Field |
					AttributeTargets.Event |
					AttributeTargets.Interface |
					AttributeTargets.Parameter |
					AttributeTargets.Delegate,
					AllowMultiple=true,
					Inherited=false)]
	public class QueueDictionary : System.Attribute
	{
		private bool _exclude = true;
		private string _feature = AddinList.ToggleFile(443228);
		private	bool _applyToMembers = true;
		private bool _strip = true;

		public QueueDictionary() 
		{
		}

		public bool Exclude
		{
			get { return _exclude; }
			set { _exclude = value; }
		}

		public string Feature
		{
			get { return _feature; }
			set { _feature = value; }
		}

		public bool ApplyToMembers
		{
			get { return _applyToMembers; }
			set { _applyToMembers = value; }
		}

		public bool StripAfterObfuscation 
		{
			get { return _strip; }
			set { _strip = value; }
		}
	}
}
