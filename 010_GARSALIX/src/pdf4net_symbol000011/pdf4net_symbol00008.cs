/*
 * Tokenizes and slices raw PDF object syntax held in byte arrays. The classifier
 * pdf4net_symbol00001(byte[], int, int) looks at the first non-whitespace byte after a start
 * offset and reports a token kind. It looks up to two numbers ahead, so it can tell a plain number
 * from an "n g R" reference or an "n g obj" header. Extractors copy one token of that kind out of
 * the buffer and return, through an out parameter, the offset just past it; callers chain them by
 * passing each end offset back in as the next start. On top of these sit array splitting, numeric
 * conversion, a key/value dictionary reader, unwrapping of an indirect object's body and stream
 * slicing, with errors raised through one shared throwing helper.
 */
using GARSALIX.Components.PDF4NET;
using System;
using System.Collections;
using System.Globalization;
using System.Text;
namespace pdf4net_symbol000011
{
	internal class pdf4net_symbol00008
	{
		/// <summary>
		/// Protected constructor: every other member is static, so the class is used without
		/// instances.
		/// </summary>
		protected pdf4net_symbol00008()
		{
		}
		/// <summary>
		/// The PDF whitespace set: NUL, tab, line feed, form feed, carriage return and space. Every
		/// extractor skips these before a token, and most stop a token at the first one.
		/// </summary>
		public static bool pdf4net_symbol00001(byte value)
		{
			switch (value)
			{
			case 0:
			case 9:
			case 10:
			case 12:
			case 13:
			case 32:
				return true;
			}
			return false;
		}
		/// <summary>
		/// The PDF delimiter set: ( ) / &lt; &gt; [ ] { }. '%' is not included, so a comment
		/// directly after a token becomes part of that token.
		/// </summary>
		public static bool pdf4net_symbol00002(byte value)
		{
			switch (value)
			{
			case 40:
			case 41:
			case 47:
			case 60:
			case 62:
			case 91:
			case 93:
			case 123:
			case 125:
				return true;
			default:
				return false;
			}
		}
		/// <summary>
		/// True when the first token is an "n g R" reference. "5 0 R" qualifies; "5 0" and "5 0
		/// obj" do not.
		/// </summary>
		public static bool pdf4net_symbol00001(byte[] data)
		{
			return ewg(data) == global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference;
		}
		/// <summary>
		/// Both outputs stay -1 for null input. For "12 0 R" the first parse stops after "12", and
		/// the second starts there, giving 12 and 0.
		/// </summary>
		public static void pdf4net_symbol00001(byte[] data, out int objectNumber, out int generation)
		{
			objectNumber = -1;
			generation = -1;
			if (data != null)
			{
				int end = 0;
				objectNumber = pdf4net_symbol00001(data, out end);
				generation = pdf4net_symbol00001(data, end, out end);
			}
		}
		/// <summary>
		/// Splits an array into one byte[] per element. If the data does not start with an array,
		/// the list is returned empty. "[1 0 R 2 0 R]" yields the two items "1 0 R" and "2 0 R",
		/// because a reference is classified and extracted as one token.
		/// </summary>
		public static ArrayList ewc(byte[] data)
		{
			ArrayList items = new ArrayList();
			if (ewg(data) == global::pdf4net_symbol00001.pdf4net_symbol00006.Array)
			{
				// Index 1 steps over the '[' that the classifier found at the start.
				int position = 1;
				// The closing ']' is classified as Invalid, which ends the loop; running out of
				// data gives None, which also ends it.
				while (pdf4net_symbol00001(data, position, 0) != global::pdf4net_symbol00001.pdf4net_symbol00006.None && pdf4net_symbol00001(data, position, 0) != global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid)
				{
					byte[] item = pdf4net_symbol00006(data, position, out position);
					if (item != null)
					{
						items.Add(item);
					}
				}
			}
			return items;
		}
		/// <summary>
		/// Converts each element with ewi. An unparsable element throws PDFParserException.
		/// </summary>
		public static float[] ewd(byte[] data)
		{
			ArrayList items = ewc(data);
			float[] values = new float[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				byte[] item = (byte[])items[i];
				values[i] = ewi(item);
			}
			return values;
		}
		/// <summary>
		/// Each element is parsed as a float and then truncated, so "2.9" becomes 2.
		/// </summary>
		public static int[] ewe(byte[] data)
		{
			ArrayList items = ewc(data);
			int[] values = new int[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				byte[] item = (byte[])items[i];
				values[i] = ewh(item);
			}
			return values;
		}
		/// <summary>
		/// Reads up to four numbers as a rectangle; missing entries stay 0.
		/// </summary>
		public static void pdf4net_symbol00001(byte[] data, out float left, out float bottom, out float right, out float top)
		{
			left = (bottom = (right = (top = 0f)));
			float[] values = ewd(data);
			if (values != null)
			{
				if (values.Length > 0)
				{
					left = values[0];
				}
				if (values.Length > 1)
				{
					bottom = values[1];
				}
				if (values.Length > 2)
				{
					right = values[2];
				}
				if (values.Length > 3)
				{
					top = values[3];
				}
			}
			// Swaps coordinates so that left <= right and bottom <= top. For example, [10 20 5 8]
			// gives left 5, bottom 8, right 10, top 20.
			if (left > right)
			{
				float temp = left;
				left = right;
				right = temp;
			}
			if (bottom > top)
			{
				float temp2 = bottom;
				bottom = top;
				top = temp2;
			}
		}
		/// <summary>
		/// Returns the bytes between the first '[' and the last ']', excluding both. "a [1 [2] 3]
		/// b" gives "1 [2] 3". It returns null when either bracket is missing or they are out of
		/// order.
		/// </summary>
		public static byte[] ewf(byte[] data)
		{
			byte[] result = null;
			if (data != null)
			{
				int open = -1;
				int j;
				for (j = 0; j < data.Length; j++)
				{
					if (data[j] == 91)
					{
						open = j;
						break;
					}
				}
				int close = -1;
				for (int k = data.Length - 1; k >= 0; k--)
				{
					if (data[k] == 93)
					{
						close = k;
						break;
					}
				}
				// "[]" gives open 0 and close 1, so the result is an empty array rather than null.
				if (open != -1 && close != -1 && open < close)
				{
					result = new byte[close - open - 1];
					System.Array.Copy(data, open + 1, result, 0, result.Length);
				}
			}
			return result;
		}
		public static global::pdf4net_symbol00001.pdf4net_symbol00006 ewg(byte[] data)
		{
			return pdf4net_symbol00001(data, 0, 0);
		}
		/// <summary>
		/// Classifies the token at start. depth counts how many numbers have already been seen to
		/// its left, and only the number case recurses. It returns None for null data or trailing
		/// whitespace only.
		/// </summary>
		public static global::pdf4net_symbol00001.pdf4net_symbol00006 pdf4net_symbol00001(byte[] data, int start, int depth)
		{
			if (data == null)
			{
				return global::pdf4net_symbol00001.pdf4net_symbol00006.None;
			}
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			if (i >= data.Length)
			{
				return global::pdf4net_symbol00001.pdf4net_symbol00006.None;
			}
			global::pdf4net_symbol00001.pdf4net_symbol00006 result = global::pdf4net_symbol00001.pdf4net_symbol00006.None;
			byte current = data[i];
			switch (current)
			{
			// '#' is the marker that ewq puts in front of every string it extracts, so extracted
			// strings classify as String again.
			case 35:
			case 40:
				result = global::pdf4net_symbol00001.pdf4net_symbol00006.String;
				break;
			case 37:
				result = global::pdf4net_symbol00001.pdf4net_symbol00006.Comment;
				break;
			case 47:
				result = global::pdf4net_symbol00001.pdf4net_symbol00006.Name;
				break;
			// "<<" opens a dictionary and any other '<' opens a hex string. A lone '<' at the very
			// end is Invalid.
			case 60:
				if (i + 1 < data.Length)
				{
					if (data[i + 1] == 60)
					{
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.Dictionary;
					}
					else
					{
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.String;
					}
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				}
				break;
			// Trace for "12 0 R": depth 0 reads "12" and recurses on "0" at depth 1, which
			// recurses on "R" at depth 2 and gets IndirectReference; that kind is passed back up.
			// "12 0 obj" gives ObjectStart in the same way. "1 2 3]" ends as Number.
			case 45:
			case 46:
			case 48:
			case 49:
			case 50:
			case 51:
			case 52:
			case 53:
			case 54:
			case 55:
			case 56:
			case 57:
				while (i < data.Length && (!pdf4net_symbol00001(data[i]) && !pdf4net_symbol00002(data[i])))
				{
					i++;
				}
				// A number that ends the data, or is directly followed by a delimiter, cannot
				// start a reference or an object header.
				if (i == data.Length || pdf4net_symbol00002(data[i]))
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Number;
				}
				else if (depth < 2)
				{
					// Only a reference or object header found further on overrides the number; any
					// other kind (a name, a string, a comment and so on) means the number stands
					// alone.
					result = pdf4net_symbol00001(data, i, depth + 1);
					switch (result)
					{
					case global::pdf4net_symbol00001.pdf4net_symbol00006.Number:
					case global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference:
					case global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart:
						break;
					default:
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.Number;
						break;
					}
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Number;
				}
				break;
			// 'R' counts as a reference only as the third token, after two numbers. On its own it
			// is Invalid.
			case 82:
			case 114:
				if (depth == 2)
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference;
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				}
				break;
			// Only the lowercase words "true", "false" and "trailer" match. An uppercase 'F' or
			// 'T' reaches this case but gives Invalid.
			case 70:
			case 84:
			case 102:
			case 116:
				{
					bool isTrue = i + 3 < data.Length && data[i] == 116 && data[i + 1] == 114 && data[i + 2] == 117 && data[i + 3] == 101;
					bool isFalse = i + 4 < data.Length && data[i] == 102 && data[i + 1] == 97 && data[i + 2] == 108 && data[i + 3] == 115 && data[i + 4] == 101;
					bool isTrailer = i + 6 < data.Length && data[i] == 116 && data[i + 1] == 114 && data[i + 2] == 97 && data[i + 3] == 105 && data[i + 4] == 108 && data[i + 5] == 101 && data[i + 6] == 114;
					if (isTrue || isFalse)
					{
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.Boolean;
					}
					else if (isTrailer)
					{
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.Trailer;
					}
					else
					{
						result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
					}
					break;
				}
			case 91:
				result = global::pdf4net_symbol00001.pdf4net_symbol00006.Array;
				break;
			// The keywords "endobj", "null" and "obj" are matched by prefix only, so the byte
			// after them is not checked.
			case 101:
				if (i + 5 < data.Length && data[i] == 101 && data[i + 1] == 110 && data[i + 2] == 100 && data[i + 3] == 111 && data[i + 4] == 98 && data[i + 5] == 106)
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectEnd;
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				}
				break;
			case 110:
				if (i + 3 < data.Length && data[i] == 110 && data[i + 1] == 117 && data[i + 2] == 108 && data[i + 3] == 108)
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Null;
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				}
				break;
			case 111:
				if (i + 2 < data.Length && data[i] == 111 && data[i + 1] == 98 && data[i + 2] == 106)
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart;
				}
				else
				{
					result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				}
				break;
			// Closers such as ']', '>' and ')' land here. The array and dictionary loops rely on
			// this Invalid result to find a closer.
			default:
				result = global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid;
				break;
			}
			return result;
		}
		public static int ewh(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00001(data, 0, out end);
		}
		public static int pdf4net_symbol00001(byte[] data, out int end)
		{
			return pdf4net_symbol00001(data, 0, out end);
		}
		/// <summary>
		/// This wrapper and ewh truncate the float from ewo toward zero. "3.7" becomes 3 and "-2.5"
		/// becomes -2.
		/// </summary>
		public static int pdf4net_symbol00001(byte[] data, int start, out int end)
		{
			return (int)ewo(data, start, out end);
		}
		public static float ewi(byte[] data)
		{
			int end = 0;
			return ewo(data, 0, out end);
		}
		public static float ewk(byte[] data, out int end)
		{
			return ewo(data, 0, out end);
		}
		/// <summary>
		/// The token runs from the first non-whitespace byte up to the next whitespace or
		/// delimiter, and end is left there. "12/X" parses "12" and leaves end at '/'.
		/// </summary>
		public static float ewo(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			while (end < data.Length && (!pdf4net_symbol00001(data[end]) && !pdf4net_symbol00002(data[end])))
			{
				end++;
			}
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			string s = Encoding.ASCII.GetString(token);
			float result = 0f;
			try
			{
				result = float.Parse(s, CultureInfo.InvariantCulture);
			}
			catch
			{
				// The helper always throws, so a failed parse never returns the 0f default. An
				// empty token, such as a start offset on a delimiter, ends up here as well.
				pdf4net_symbol00001("Can not parse numerical value.", data, start);
			}
			return result;
		}
		public static string ewj(byte[] data)
		{
			int end = 0;
			return ewp(data, 0, out end);
		}
		public static string ewl(byte[] data, out int end)
		{
			return ewp(data, 0, out end);
		}
		/// <summary>
		/// Returns the next token as text. Arrays, references, object headers and dictionaries come
		/// back whole and trimmed. Any other kind goes through the plain scan below.
		/// </summary>
		public static string ewp(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			global::pdf4net_symbol00001.pdf4net_symbol00006 tokenType = pdf4net_symbol00001(data, i, 0);
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.Array)
			{
				byte[] bytes = pdf4net_symbol00007(data, i, out end);
				return Encoding.ASCII.GetString(bytes).Trim();
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference)
			{
				byte[] bytes2 = pdf4net_symbol00002(data, i, out end);
				return Encoding.ASCII.GetString(bytes2).Trim();
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
			{
				byte[] bytes3 = pdf4net_symbol00004(data, i, out end);
				return Encoding.ASCII.GetString(bytes3).Trim();
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.Dictionary)
			{
				byte[] bytes4 = aur(data, i, out end);
				return Encoding.ASCII.GetString(bytes4).Trim();
			}
			// The leading '/' is stepped over so the scan does not stop on it, but the copy starts
			// at i. "/Type /Page" therefore gives "/Type" with end at 5.
			if (data[end] == 47)
			{
				end++;
			}
			while (end < data.Length && (!pdf4net_symbol00001(data[end]) && !pdf4net_symbol00002(data[end])))
			{
				end++;
			}
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return Encoding.ASCII.GetString(token);
		}
		public static byte[] pdf4net_symbol00002(byte[] data)
		{
			int end = 0;
			return ewq(data, 0, out end);
		}
		public static byte[] ewm(byte[] data, out int end)
		{
			return ewq(data, 0, out end);
		}
		/// <summary>
		/// Extracts a string token. A hex string runs to the first '&gt;'. A literal runs to its
		/// matching unescaped ')'.
		/// </summary>
		public static byte[] ewq(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			if (data[end] == 60)
			{
				while (end < data.Length && data[end] != 62)
				{
					end++;
				}
			}
			else
			{
				bool closed = false;
				int nested = 0;
				while (end < data.Length && !closed)
				{
					// Parentheses are counted only when the token itself starts with '('. The
					// opening byte is skipped because end > i is required. For "(a(b)c)", the
					// inner '(' raises nested to 1, the first ')' lowers it to 0, and the last ')'
					// closes the string.
					if (data[end] == 41 || (data[end] == 40 && end > i && data[i] == 40))
					{
						int backslashes = 0;
						int k = end - 1;
						while (data[k] == 92)
						{
							k--;
							backslashes++;
						}
						// An even run of backslashes escapes only itself, so the parenthesis is
						// real. In "(a\)b)" the first ')' follows one backslash and is ignored.
						if (backslashes % 2 == 0)
						{
							if (data[end] == 40)
							{
								nested++;
							}
							else if (nested > 0)
							{
								nested--;
							}
							else
							{
								closed = true;
							}
						}
					}
					if (!closed)
					{
						end++;
					}
				}
			}
			// Steps past the closing ')' or '>' so that it is included in the token.
			if (end < data.Length)
			{
				end++;
			}
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			// The copied token goes through epk. The result is then prefixed with '#', which the
			// classifier reads back as String.
			token = global::pdf4net_symbol00001.pdf4net_symbol00004.epk(token);
			byte[] result = new byte[token.Length + 1];
			result[0] = 35;
			System.Array.Copy(token, 0, result, 1, token.Length);
			return result;
		}
		public static byte[] pdf4net_symbol00003(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00002(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00002(byte[] data, out int end)
		{
			return pdf4net_symbol00002(data, 0, out end);
		}
		/// <summary>
		/// Copies a reference up to and including its first 'R' or 'r'. "12 0 R /X" gives "12 0 R"
		/// with end 6.
		/// </summary>
		public static byte[] pdf4net_symbol00002(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			while (data[end] != 82 && data[end] != 114)
			{
				end++;
			}
			end++;
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		/// <summary>
		/// Skips one unusable token. If the token starts with a delimiter, only that byte is taken.
		/// So "&gt;&gt;" takes two calls, each consuming one '&gt;'.
		/// </summary>
		public static byte[] pdf4net_symbol00003(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			if (pdf4net_symbol00002(data[end]))
			{
				end++;
			}
			while (end < data.Length && (!pdf4net_symbol00001(data[end]) && !pdf4net_symbol00002(data[end])))
			{
				end++;
			}
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		public static byte[] pdf4net_symbol00004(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00004(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00003(byte[] data, out int end)
		{
			return pdf4net_symbol00004(data, 0, out end);
		}
		/// <summary>
		/// Copies through the end of the next "obj". "1 0 obj &lt;&lt;" gives "1 0 obj" with end 7.
		/// </summary>
		public static byte[] pdf4net_symbol00004(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			while (true)
			{
				if (data[end] == 111 && data[end + 1] == 98 && data[end + 2] == 106)
				{
					end++;
					end++;
					break;
				}
				end++;
			}
			end++;
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		public static byte[] pdf4net_symbol00005(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00005(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00004(byte[] data, out int end)
		{
			return pdf4net_symbol00005(data, 0, out end);
		}
		/// <summary>
		/// Copies up to the next CR or LF, without the line break. This is how a '%' comment is
		/// skipped.
		/// </summary>
		public static byte[] pdf4net_symbol00005(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			while (end < data.Length && (data[end] != 13 && data[end] != 10))
			{
				end++;
			}
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		public static byte[] pdf4net_symbol00006(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00006(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00005(byte[] data, out int end)
		{
			return pdf4net_symbol00006(data, 0, out end);
		}
		/// <summary>
		/// General single-value extractor used by ewc. Composite kinds use their own extractors,
		/// and strings come back with the '#' prefix from ewq.
		/// </summary>
		public static byte[] pdf4net_symbol00006(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			global::pdf4net_symbol00001.pdf4net_symbol00006 tokenType = pdf4net_symbol00001(data, i, 0);
			byte[] token = null;
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.Array)
			{
				return pdf4net_symbol00007(data, i, out end);
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference)
			{
				return pdf4net_symbol00002(data, i, out end);
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.Dictionary)
			{
				return aur(data, i, out end);
			}
			if (tokenType == global::pdf4net_symbol00001.pdf4net_symbol00006.String)
			{
				return ewq(data, i, out end);
			}
			if (data[end] == 47)
			{
				end++;
			}
			while (end < data.Length && (!pdf4net_symbol00001(data[end]) && !pdf4net_symbol00002(data[end])))
			{
				end++;
			}
			token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		public static byte[] pdf4net_symbol00007(byte[] data)
		{
			int end = 0;
			return pdf4net_symbol00007(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00006(byte[] data, out int end)
		{
			return pdf4net_symbol00007(data, 0, out end);
		}
		/// <summary>
		/// Copies a complete, possibly nested array, counting brackets that appear outside literal
		/// strings. "[1 (a]) [2]] x" yields "[1 (a]) [2]]".
		/// </summary>
		public static byte[] pdf4net_symbol00007(byte[] data, int start, out int end)
		{
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			int level = 0;
			bool inString = false;
			do
			{
				if (data[end] == 91 && !inString)
				{
					level++;
				}
				if (data[end] == 93 && !inString)
				{
					level--;
					if (level == 0)
					{
						break;
					}
				}
				// A '(' with a backslash right before it does not open a string. A ')' closes one
				// only after an even run of backslashes.
				if (data[end] == 40 && data[end - 1] != 92 && !inString)
				{
					inString = true;
				}
				if (data[end] == 41 && inString)
				{
					int backslashes = 0;
					int k = end - 1;
					while (data[k] == 92)
					{
						k--;
						backslashes++;
					}
					inString = !(backslashes % 2 == 0);
				}
				end++;
			}
			while (end != data.Length);
			// The loop reaches the end of the data only when the brackets never balanced.
			if (end == data.Length)
			{
				pdf4net_symbol00001("Invalid array definition.", data, i);
			}
			end++;
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		public static byte[] aur(byte[] data)
		{
			int end = 0;
			return aur(data, 0, out end);
		}
		public static byte[] pdf4net_symbol00007(byte[] data, out int end)
		{
			return aur(data, 0, out end);
		}
		/// <summary>
		/// Copies a complete, possibly nested dictionary, counting "&lt;&lt;" and "&gt;&gt;" pairs
		/// that appear outside literal strings.
		/// </summary>
		public static byte[] aur(byte[] data, int start, out int end)
		{
			// The extra trailing zero byte keeps the data[end + 1] lookahead in range when end is
			// on the last real byte.
			byte[] padded = new byte[data.Length + 1];
			System.Array.Copy(data, 0, padded, 0, data.Length);
			data = padded;
			int i = start;
			while (i < data.Length && pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			end = i;
			int level = 0;
			bool inString = false;
			bool skipSecond = false;
			do
			{
				if (data[end] == 60 && data[end + 1] == 60 && !inString)
				{
					level++;
				}
				if (data[end] == 62 && data[end + 1] == 62 && !inString)
				{
					level--;
					if (level == 0)
					{
						break;
					}
					// After an inner ">>", its second '>' is skipped, so it cannot pair with the
					// next byte as another closer.
					skipSecond = true;
				}
				if (data[end] == 40 && data[end - 1] != 92 && !inString)
				{
					inString = true;
				}
				if (data[end] == 41 && inString)
				{
					int backslashes = 0;
					int k = end - 1;
					while (data[k] == 92)
					{
						k--;
						backslashes++;
					}
					inString = !(backslashes % 2 == 0);
				}
				end++;
				if (skipSecond)
				{
					end++;
					skipSecond = false;
				}
			}
			while (end < data.Length);
			if (end == data.Length)
			{
				pdf4net_symbol00001("Invalid dictionary definition.", data, start);
			}
			// The loop breaks on the first '>' of the closing pair, so adding two includes both.
			// For "<< /A 1 >>", end goes from 8 to 10 and the whole ten bytes are copied.
			end++;
			end++;
			byte[] token = new byte[end - i];
			System.Array.Copy(data, i, token, 0, token.Length);
			return token;
		}
		/// <summary>
		/// Reads a dictionary into key/value pairs, with each name key kept with its slash.
		/// "&lt;&lt; /Type /Page /Count 3 &gt;&gt;" gives ("/Type", "/Page") and ("/Count", "3").
		/// keys lists names that start a new key even where a value is expected.
		/// </summary>
		public static pdf4net_symbol000051 pdf4net_symbol00001(byte[] data, Hashtable keys)
		{
			pdf4net_symbol000051 dictionary = new pdf4net_symbol000051();
			int position = 0;
			int next = position;
			string key = "";
			byte[] value = null;
			if (data == null)
			{
				return dictionary;
			}
			while (position < data.Length && pdf4net_symbol00001(data[position]))
			{
				position++;
			}
			// Steps over the opening "<<". The parser assumes the first token is a dictionary.
			position += 2;
			global::pdf4net_symbol00001.pdf4net_symbol00006 token = pdf4net_symbol00001(data, position, 0);
			while (token != global::pdf4net_symbol00001.pdf4net_symbol00006.None)
			{
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Name && key == "")
				{
					key = ewp(data, position, out next);
					position = next;
					token = pdf4net_symbol00001(data, position, 0);
				}
				else
				{
					if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Name)
					{
						string name = ewp(data, position, out next);
						// A listed name replaces a pending key that has no value yet. That earlier
						// key is dropped without being stored.
						if (keys != null && keys[name] != null)
						{
							key = name;
							position = next;
							token = pdf4net_symbol00001(data, position, 0);
							continue;
						}
						value = Encoding.ASCII.GetBytes(name);
						position = next;
					}
					if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Comment)
					{
						pdf4net_symbol00005(data, position, out next);
						position = next;
						token = pdf4net_symbol00001(data, position, 0);
					}
					else
					{
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Array)
						{
							value = pdf4net_symbol00007(data, position, out next);
							position = next;
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Boolean)
						{
							string text = ewp(data, position, out next);
							position = next;
							value = Encoding.ASCII.GetBytes(text);
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Dictionary)
						{
							// A nested dictionary is stored whole as a value. Without a pending
							// key, only its "<<" is skipped, so its pairs are read at this level.
							if (key != "")
							{
								value = aur(data, position, out next);
								position = next;
							}
							else
							{
								position += 2;
							}
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference)
						{
							value = pdf4net_symbol00002(data, position, out next);
							position = next;
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.String)
						{
							value = ewq(data, position, out next);
							position = next;
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Number)
						{
							string number = ewp(data, position, out next);
							position = next;
							value = Encoding.ASCII.GetBytes(number);
						}
						// A null value is consumed and its key is dropped, so "/K null" adds no
						// entry.
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Null)
						{
							ewp(data, position, out next);
							position = next;
							key = "";
						}
						// The closing ">>" arrives here as Invalid and is consumed one '>' at a
						// time. Unrecognized tokens likewise clear the pending key.
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Invalid)
						{
							pdf4net_symbol00003(data, position, out next);
							position = next;
							key = "";
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
						{
							pdf4net_symbol00003(data, position, out next);
							position = next;
							key = "";
						}
						if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectEnd)
						{
							pdf4net_symbol00003(data, position, out next);
							position = next;
							key = "";
						}
						// A pair is stored only once a key and a value have both been read. A
						// value with no key is discarded.
						if (key != "")
						{
							dictionary.pdf4net_symbol00001(key, value);
							key = "";
						}
						token = pdf4net_symbol00001(data, position, 0);
					}
				}
			}
			return dictionary;
		}
		public static global::pdf4net_symbol00001.pdf4net_symbol00006 ews(byte[] data)
		{
			int end = 0;
			return ewn(data, out end);
		}
		public static global::pdf4net_symbol00001.pdf4net_symbol00006 ewn(byte[] data, out int end)
		{
			return ewr(data, 0, out end);
		}
		/// <summary>
		/// Steps over an object header and returns the kind of the body after it. end is left past
		/// "obj" and any comment lines. Usually "12 0 obj" is already ObjectStart at the first
		/// number, so the Number branch is skipped and ewp consumes the header in one step.
		/// </summary>
		public static global::pdf4net_symbol00001.pdf4net_symbol00006 ewr(byte[] data, int start, out int end)
		{
			int position = start;
			int next = start;
			global::pdf4net_symbol00001.pdf4net_symbol00006 token = pdf4net_symbol00001(data, position, 0);
			if (token != global::pdf4net_symbol00001.pdf4net_symbol00006.Number && token != global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
			{
				pdf4net_symbol00001("Unexpected token found on first position.", data, position);
			}
			// This branch runs only when the classifier saw separate numbers. Each of them must be
			// followed by another number or by "obj"; otherwise the helper throws.
			if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Number)
			{
				ewp(data, position, out next);
				position = next;
				token = pdf4net_symbol00001(data, position, 0);
				if (token != global::pdf4net_symbol00001.pdf4net_symbol00006.Number && token != global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
				{
					pdf4net_symbol00001("Unexpected token found on second position.", data, position);
				}
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Number)
				{
					ewp(data, position, out next);
					position = next;
					token = pdf4net_symbol00001(data, position, 0);
					if (token != global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
					{
						pdf4net_symbol00001("Unexpected token found on third position.", data, position);
					}
				}
			}
			ewp(data, position, out end);
			token = pdf4net_symbol00001(data, end, 0);
			// Comment lines between the header and the body are skipped one line at a time.
			while (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Comment)
			{
				pdf4net_symbol00005(data, end, out end);
				token = pdf4net_symbol00001(data, end, 0);
			}
			return pdf4net_symbol00001(data, end, 0);
		}
		/// <summary>
		/// Unwraps an indirect object. "1 0 obj\r\n&lt;&lt; /A 1 &gt;&gt;\r\nendobj" gives
		/// "&lt;&lt; /A 1 &gt;&gt;". Leading comment lines are skipped first. Input that is not an
		/// object comes back as the same array.
		/// </summary>
		public static byte[] pdf4net_symbol00009(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			int position = 0;
			byte[] result = null;
			global::pdf4net_symbol00001.pdf4net_symbol00006 token = ewg(data);
			while (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Comment)
			{
				pdf4net_symbol00005(data, position, out position);
				token = pdf4net_symbol00001(data, position, 0);
			}
			if (pdf4net_symbol00001(data, position, 0) == global::pdf4net_symbol00001.pdf4net_symbol00006.ObjectStart)
			{
				token = ewr(data, position, out position);
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Array)
				{
					result = pdf4net_symbol00007(data, position, out position);
				}
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Dictionary)
				{
					result = aur(data, position, out position);
				}
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.IndirectReference)
				{
					result = pdf4net_symbol00002(data, position, out position);
				}
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.String)
				{
					result = ewq(data, position, out position);
				}
				// Other body kinds, such as Comment, Trailer or Invalid, leave the result null.
				if (token == global::pdf4net_symbol00001.pdf4net_symbol00006.Boolean || token == global::pdf4net_symbol00001.pdf4net_symbol00006.Name || token == global::pdf4net_symbol00001.pdf4net_symbol00006.Null || token == global::pdf4net_symbol00001.pdf4net_symbol00006.Number)
				{
					string s = ewp(data, position, out position);
					result = Encoding.ASCII.GetBytes(s);
				}
				return result;
			}
			return data;
		}
		/// <summary>
		/// Returns stream bytes that follow a dictionary. It is null for null data or a zero
		/// length. For "&lt;&lt; /Length 5 &gt;&gt;\r\nstream\r\nhello\r\nendstream" with length 5,
		/// it returns "hello".
		/// </summary>
		public static byte[] pdf4net_symbol00001(byte[] data, int length)
		{
			byte[] result = null;
			if (data == null || length == 0)
			{
				return result;
			}
			int i = 0;
			while (data[i] != 60)
			{
				i++;
			}
			// aur leaves i just past the closing ">>" of the first dictionary.
			aur(data, i, out i);
			while (pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			// Skips the whitespace after ">>", then the next run of non-whitespace bytes, then
			// moves on to the line break that ends that line.
			while (!pdf4net_symbol00001(data[i]))
			{
				i++;
			}
			while (data[i] != 13 && data[i] != 10)
			{
				i++;
			}
			// Consumes a CRLF pair, a lone LF or a lone CR, so i lands on the first data byte.
			if (data[i] == 13)
			{
				i++;
				if (data[i] == 10)
				{
					i++;
				}
			}
			else
			{
				if (data[i] == 10)
				{
					i++;
				}
			}
			int remaining = data.Length - i;
			// The given length is trusted only if it leaves between 1 and 23 bytes after it. In
			// the example, 16 remaining minus 5 gives 11, so 5 bytes are copied; 100 remaining and
			// a length of 100 falls to the marker search.
			if (length < remaining && remaining - length < 24)
			{
				result = new byte[length];
				System.Array.Copy(data, i, result, 0, result.Length);
			}
			else
			{
				// Searches backwards for the nine-byte "endstream" marker, starting where the
				// whole marker still fits.
				int j = data.Length - 9;
				while (data[j] != 101 || data[j + 1] != 110 || data[j + 2] != 100 || data[j + 3] != 115 || data[j + 4] != 116 || data[j + 5] != 114 || data[j + 6] != 101 || data[j + 7] != 97 || data[j + 8] != 109)
				{
					if (j <= 0)
					{
						break;
					}
					j--;
				}
				// The copy stops before the end-of-line in front of the marker. With
				// "\r\nendstream", j steps back onto the CR, so neither CR nor LF is included.
				if (j != 0)
				{
					j--;
					if (data[j] == 10 && data[j - 1] == 13)
					{
						j--;
					}
					result = new byte[j - i];
					System.Array.Copy(data, i, result, 0, result.Length);
				}
				else
				{
					// A marker found only at index 0, or not found at all, gives null.
					result = null;
				}
			}
			return result;
		}
		/// <summary>
		/// Always throws PDFParserException. The message holds the text, the whole data encoded as
		/// Base64, and the start offset.
		/// </summary>
		public static void pdf4net_symbol00001(string message, byte[] data, int start)
		{
			string text = System.Convert.ToBase64String(data);
			throw new GARSALIX.Components.PDF4NET.PDFParserException(string.Format("\r\n{0}\r\nData: {1}\r\nStart: {2}", message, text, start));
		}
	}
}
