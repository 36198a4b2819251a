/*
 * Tokenizes PDF syntax read byte by byte from a stream, filling a caller-supplied buffer with each
 * token's bytes and reporting its kind. ReadToken is the entry point: it skips whitespace and
 * comments, then dispatches on the first byte to the number, name, literal-string or hex-string
 * readers, and checks bare words against the reserved keywords. Readers push back their
 * terminating byte with Seek(-1, Current), so the stream must support seeking backwards. Each
 * reader stops once the buffer is full, leaving the rest of the token unread.
 */
using System;
using System.IO;
using App.Primitives;

namespace App.PdfUtilities
{
	internal class PdfCharacterHelper
	{
		private Stream stream;

		internal PdfCharacterHelper(Stream stream)
		{
			this.stream = stream;
		}

		internal static bool IsHexDigit(int c)
		{
			// Accepts ASCII '0'-'9', 'A'-'F' and 'a'-'f'.
			return (c >= 48 && c <= 57) || (c >= 65 && c <= 70) || (c >= 97 && c <= 102);
		}

		/// <summary>
		/// Maps a hex digit to 0-15, for example 'B' to 11. Any other byte yields 0, so callers
		/// check IsHexDigit first.
		/// </summary>
		internal static int HexDigitValue(int c)
		{
			if (c >= 48 && c <= 57)
			{
				return c - 48;
			}
			if (c >= 65 && c <= 70)
			{
				return c - 65 + 10;
			}
			if (c >= 97 && c <= 102)
			{
				return c - 97 + 10;
			}
			return 0;
		}

		/// <summary>
		/// Chooses a branch by the first byte, then requires the exact length and every byte to
		/// match a reserved PDF keyword. An empty or unmatched token is a plain Keyword, and only
		/// the first length bytes of token are examined.
		/// </summary>
		internal static PdfTokenType ClassifyKeyword(byte[] token, int length)
		{
			if (length > 0)
			{
				int first = token[0];
				switch (first)
				{
				case 82:
					if (length == 1 && token[0] == 82)
					{
						return PdfTokenType.Reference;
					}
					break;
				case 101:
					if (length == 6 && token[0] == 101 && token[1] == 110 && token[2] == 100 && token[3] == 111 && token[4] == 98 && token[5] == 106)
					{
						return PdfTokenType.EndObj;
					}
					if (length == 9 && token[0] == 101 && token[1] == 110 && token[2] == 100 && token[3] == 115 && token[4] == 116 && token[5] == 114 && token[6] == 101 && token[7] == 97 && token[8] == 109)
					{
						return PdfTokenType.EndStream;
					}
					break;
				case 102:
					if (length == 5 && token[0] == 102 && token[1] == 97 && token[2] == 108 && token[3] == 115 && token[4] == 101)
					{
						return PdfTokenType.False;
					}
					break;
				case 110:
					if (length == 4 && token[0] == 110 && token[1] == 117 && token[2] == 108 && token[3] == 108)
					{
						return PdfTokenType.Null;
					}
					break;
				case 111:
					if (length == 3 && token[0] == 111 && token[1] == 98 && token[2] == 106)
					{
						return PdfTokenType.Obj;
					}
					break;
				case 115:
					if (length == 6 && token[0] == 115 && token[1] == 116 && token[2] == 114 && token[3] == 101 && token[4] == 97 && token[5] == 109)
					{
						return PdfTokenType.Stream;
					}
					if (length == 9 && token[0] == 115 && token[1] == 116 && token[2] == 97 && token[3] == 114 && token[4] == 116 && token[5] == 120 && token[6] == 114 && token[7] == 101 && token[8] == 102)
					{
						return PdfTokenType.StartXref;
					}
					break;
				case 116:
					if (length == 4 && token[0] == 116 && token[1] == 114 && token[2] == 117 && token[3] == 101)
					{
						return PdfTokenType.True;
					}
					if (length == 7 && token[0] == 116 && token[1] == 114 && token[2] == 97 && token[3] == 105 && token[4] == 108 && token[5] == 101 && token[6] == 114)
					{
						return PdfTokenType.Trailer;
					}
					break;
				case 120:
					if (length == 4 && token[0] == 120 && token[1] == 114 && token[2] == 101 && token[3] == 102)
					{
						return PdfTokenType.Xref;
					}
					break;
				}
			}
			return PdfTokenType.Keyword;
		}

		/// <summary>
		/// Consumes whitespace and pushes back the first other byte so the next read sees it; at
		/// end of input nothing is pushed back.
		/// </summary>
		internal void SkipWhitespace()
		{
			int c;
			while (PdfCharacterHelper.IsWhitespace(c = this.stream.ReadByte()))
			{
			}
			if (c != -1)
			{
				this.stream.Seek(-1L, SeekOrigin.Current);
			}
		}

		internal static bool IsWhitespace(int c)
		{
			// Space, CR, LF, tab, form feed and NUL, the whitespace bytes of PDF syntax.
			return c == 32 || c == 13 || c == 10 || c == 9 || c == 12 || c == 0;
		}

		/// <summary>
		/// Bounded append for the '#' escape path in ReadName, which can emit up to three bytes in
		/// one step. Bytes past the end of the buffer are dropped.
		/// </summary>
		private static void Append(byte[] buffer, ref int count, byte value)
		{
			if (count < buffer.Length)
			{
				buffer[count++] = value;
			}
		}

		/// <summary>
		/// Consumes bytes up to and including the first CR or LF, or up to end of input; the line
		/// break is not pushed back.
		/// </summary>
		internal void SkipComment()
		{
			int c;
			while ((c = this.stream.ReadByte()) != 10 && c != 13 && c != -1)
			{
			}
		}

		/// <summary>
		/// Reads an optional sign, integer digits, a '.' and fraction digits. For '-12.5 ' it
		/// stores '-', then '1' and '2', switches to Real at '.', reads '5' in the fraction loop
		/// and pushes back the space, returning 5. A first byte that cannot start a number is
		/// pushed back, and 0 is returned with type Integer.
		/// </summary>
		internal int ReadNumber(byte[] buffer, out PdfTokenType tokenType)
		{
			int count = 0;
			tokenType = PdfTokenType.Integer;
			bool hasFraction = false;
			bool hasIntegerPart = false;
			int c = this.stream.ReadByte();
			if (c != -1)
			{
				if (c == 46)
				{
					buffer[count++] = (byte)c;
					tokenType = PdfTokenType.Real;
					hasFraction = true;
				}
				else if (c == 43 || c == 45 || (c >= 48 && c <= 57))
				{
					buffer[count++] = (byte)c;
					hasIntegerPart = true;
				}
				else
				{
					this.stream.Seek(-1L, SeekOrigin.Current);
				}
			}
			if (hasIntegerPart)
			{
				bool done = false;
				while (count < buffer.Length)
				{
					c = this.stream.ReadByte();
					if (c != -1)
					{
						// Signs are accepted after the first byte too, so '1-2' comes back as one
						// token.
						if (c == 43 || c == 45)
						{
							buffer[count++] = (byte)c;
						}
						else if (c == 46)
						{
							buffer[count++] = (byte)c;
							tokenType = PdfTokenType.Real;
							hasFraction = true;
							done = true;
						}
						else if (c >= 48 && c <= 57)
						{
							buffer[count++] = (byte)c;
						}
						else
						{
							this.stream.Seek(-1L, SeekOrigin.Current);
							done = true;
						}
					}
					else
					{
						done = true;
					}
					if (done)
					{
						break;
					}
				}
			}
			// Reached either from a leading '.' or after the integer loop stopped at a '.'; only
			// digits are taken from here on.
			if (hasFraction)
			{
				bool done = false;
				while (count < buffer.Length)
				{
					c = this.stream.ReadByte();
					if (c != -1)
					{
						if (c >= 48 && c <= 57)
						{
							buffer[count++] = (byte)c;
						}
						else
						{
							this.stream.Seek(-1L, SeekOrigin.Current);
							done = true;
						}
					}
					else
					{
						done = true;
					}
					if (done)
					{
						break;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Reads until a whitespace or delimiter byte, which is pushed back, or until the buffer is
		/// full. A leading '/' has already been consumed by ReadToken.
		/// </summary>
		internal int ReadName(byte[] buffer)
		{
			int count = 0;
			bool done = false;
			while (count < buffer.Length)
			{
				int c = this.stream.ReadByte();
				switch (c)
				{
				case -1:
					done = true;
					break;
				case 0:
				case 9:
				case 10:
				case 12:
				case 13:
				case 32:
				case 37:
				case 40:
				case 41:
				case 47:
				case 60:
				case 62:
				case 91:
				case 93:
				case 123:
				case 125:
					this.stream.Seek(-1L, SeekOrigin.Current);
					done = true;
					break;
				// '#' followed by two hex digits yields one byte: '#41' gives (4 << 4) + 1 = 65.
				// If a following byte is not a hex digit, the '#' and the bytes read are copied
				// through unchanged, so '#4z' appends '#', '4', 'z'.
				case 35:
				{
					bool readSecond = true;
					int high = -1;
					int low = -1;
					int first = this.stream.ReadByte();
					if (first == -1)
					{
						PdfCharacterHelper.Append(buffer, ref count, 35);
						PdfCharacterHelper.Append(buffer, ref count, (byte)first);
						done = true;
					}
					else if (PdfCharacterHelper.IsHexDigit(first))
					{
						high = PdfCharacterHelper.HexDigitValue(first) << 4;
					}
					else
					{
						PdfCharacterHelper.Append(buffer, ref count, 35);
						PdfCharacterHelper.Append(buffer, ref count, (byte)first);
						readSecond = false;
					}
					if (!done && readSecond)
					{
						int second = this.stream.ReadByte();
						if (second == -1)
						{
							PdfCharacterHelper.Append(buffer, ref count, 35);
							PdfCharacterHelper.Append(buffer, ref count, (byte)first);
							done = true;
						}
						else if (PdfCharacterHelper.IsHexDigit(second))
						{
							low = PdfCharacterHelper.HexDigitValue(second);
						}
						else
						{
							PdfCharacterHelper.Append(buffer, ref count, 35);
							PdfCharacterHelper.Append(buffer, ref count, (byte)first);
							PdfCharacterHelper.Append(buffer, ref count, (byte)second);
						}
					}
					if (!done && high != -1 && low != -1)
					{
						PdfCharacterHelper.Append(buffer, ref count, (byte)(high + low));
					}
					break;
				}
				default:
					buffer[count++] = (byte)c;
					break;
				}
				if (done)
				{
					break;
				}
			}
			return count;
		}

		/// <summary>
		/// Reads the body of a literal string whose opening '(' the caller consumed, so depth
		/// starts at 1. Balanced inner parentheses are kept as data, and the matching ')' ends the
		/// string without being stored. At end of input the bytes read so far are returned.
		/// </summary>
		internal int ReadLiteralString(byte[] buffer)
		{
			int count = 0;
			int depth = 1;
			while (count < buffer.Length)
			{
				int c = this.stream.ReadByte();
				if (c == -1)
				{
					return count;
				}
				if (c == 40)
				{
					depth++;
					buffer[count++] = (byte)c;
				}
				else if (c == 41)
				{
					depth--;
					if (depth == 0)
					{
						return count;
					}
					buffer[count++] = (byte)c;
				}
				else if (c == 92)
				{
					c = this.stream.ReadByte();
					switch (c)
					{
					case -1:
						return count;
					// A backslash before a line break is a line continuation: the break, including
					// a CR LF pair, is dropped.
					case 10:
						break;
					case 13:
						c = this.stream.ReadByte();
						if (c != 10 && c != -1)
						{
							this.stream.Seek(-1L, SeekOrigin.Current);
						}
						break;
					case 40:
					case 41:
					case 92:
						buffer[count++] = (byte)c;
						break;
					case 98:
						buffer[count++] = 8;
						break;
					case 102:
						buffer[count++] = 12;
						break;
					case 110:
						buffer[count++] = 10;
						break;
					case 114:
						buffer[count++] = 13;
						break;
					case 116:
						buffer[count++] = 9;
						break;
					// Octal escape of up to three digits, each folded in base 8: \101 gives 1*8+0
					// = 8, then 8*8+1 = 65. A non-digit that ends the escape early is pushed back,
					// and results above 255 keep only their low byte.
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
					{
						int value = c - 48;
						c = this.stream.ReadByte();
						if (c >= 48 && c <= 57)
						{
							value = value * 8 + (c - 48);
							c = this.stream.ReadByte();
							if (c >= 48 && c <= 57)
							{
								value = value * 8 + (c - 48);
							}
							else if (c != -1)
							{
								this.stream.Seek(-1L, SeekOrigin.Current);
							}
						}
						else if (c != -1)
						{
							this.stream.Seek(-1L, SeekOrigin.Current);
						}
						buffer[count++] = (byte)value;
						break;
					}
					default:
						buffer[count++] = (byte)c;
						break;
					}
				}
				else
				{
					buffer[count++] = (byte)c;
				}
			}
			return 0;
		}

		/// <summary>
		/// Decodes hex pairs until '&gt;' or end of input and skips every non-hex byte such as
		/// whitespace, so '48 69&gt;' gives 0x48 and 0x69. A final unpaired digit is dropped. The
		/// opening '&lt;' was consumed by ReadToken.
		/// </summary>
		internal int ReadHexString(byte[] buffer)
		{
			int count = 0;
			int result = 0;
			bool haveHigh = false;
			int high = 0;
			while (count < buffer.Length)
			{
				int c = this.stream.ReadByte();
				if (c == -1 || c == 62)
				{
					result = count;
					break;
				}
				if (PdfCharacterHelper.IsHexDigit(c))
				{
					if (haveHigh)
					{
						buffer[count++] = (byte)(high * 16 + PdfCharacterHelper.HexDigitValue(c));
					}
					else
					{
						high = PdfCharacterHelper.HexDigitValue(c);
					}
					haveHigh = !haveHigh;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the token length, which is 0 for single-byte structural tokens. Whitespace and
		/// comments loop back for the next byte. A stray ')' or a lone '&gt;' ends with Invalid and
		/// -1.
		/// </summary>
		internal int ReadToken(byte[] buffer, out PdfTokenType tokenType)
		{
			int result = 0;
			bool reading = true;
			while (reading)
			{
				int c = this.stream.ReadByte();
				switch (c)
				{
				case -1:
					tokenType = PdfTokenType.EndOfFile;
					return result;
				case 0:
				case 9:
				case 10:
				case 12:
				case 13:
				case 32:
					this.SkipWhitespace();
					break;
				case 37:
					this.SkipComment();
					break;
				case 40:
					result = this.ReadLiteralString(buffer);
					tokenType = PdfTokenType.String;
					return result;
				case 41:
					reading = false;
					break;
				case 43:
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
					// The first byte is pushed back so ReadNumber sees the sign, point or digit
					// itself.
					this.stream.Seek(-1L, SeekOrigin.Current);
					result = this.ReadNumber(buffer, out tokenType);
					return result;
				case 47:
					result = this.ReadName(buffer);
					tokenType = PdfTokenType.Name;
					return result;
				case 60:
					// '<<' starts a dictionary; otherwise the byte just read is pushed back and a
					// hex string follows.
					c = this.stream.ReadByte();
					if (c == 60)
					{
						tokenType = PdfTokenType.DictionaryStart;
						return result;
					}
					this.stream.Seek(-1L, SeekOrigin.Current);
					result = this.ReadHexString(buffer);
					tokenType = PdfTokenType.String;
					return result;
				case 62:
					c = this.stream.ReadByte();
					if (c == 62)
					{
						tokenType = PdfTokenType.DictionaryEnd;
						return result;
					}
					reading = false;
					break;
				case 91:
					tokenType = PdfTokenType.ArrayStart;
					return result;
				case 93:
					tokenType = PdfTokenType.ArrayEnd;
					return result;
				case 123:
					tokenType = PdfTokenType.ProcedureStart;
					return result;
				case 125:
					tokenType = PdfTokenType.ProcedureEnd;
					return result;
				default:
					// Any other byte begins a bare word, read with the name rules and then
					// classified, so 'obj' becomes Obj and 'foo' stays Keyword.
					this.stream.Seek(-1L, SeekOrigin.Current);
					result = this.ReadName(buffer);
					tokenType = PdfCharacterHelper.ClassifyKeyword(buffer, result);
					return result;
				}
			}
			tokenType = PdfTokenType.Invalid;
			return -1;
		}
	}
}
