using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Reads PDF tokens from a stream.
	/// </summary>
	internal class PluginType
	{		
		/// <summary>
		/// All readers leave the stream just past the token they read. They push a byte back by
		/// seeking one byte backwards.
		/// </summary>
		PDFStream stream;
	
		internal PluginType (PDFStream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Checks whether a character is a hexadecimal digit.
		/// </summary>
		internal static bool DisablePackage(int ch)
		{
			return (ch >= '0' && ch <= '9')
				|| (ch >= 'A' && ch <= 'F')
				|| (ch >= 'a' && ch <= 'f');
		}

		/// <summary>
		/// Returns the value of a hexadecimal digit, 0 for any other character.
		/// </summary>
		internal static int ConnectBuilder(int ch)
		{
			// Returns 0 for a character that is not a hex digit, as it does for '0', so callers
			// test DisablePackage first. Example: 'c' gives 12.
			if (ch >= '0' && ch <= '9')
			{
				return ch - '0';
			}
			if (ch >= 'A' && ch <= 'F')
			{
				return ch - 'A' + 10;
			}
			if (ch >= 'a' && ch <= 'f')
			{
				return ch - 'a' + 10;
			}
			return 0;
		}

		/// <summary>
		/// Reads until MemoryOptions.FindConnection is false, then steps back so the next read sees
		/// that byte. At the end of the stream there is nothing to step back over.
		/// </summary>
		internal void ReduceStore()
		{
			int	ch;
			bool stop;
			do
			{
				ch = stream.ReadByte();
				stop = MemoryOptions.FindConnection(ch);
			}while (stop);
			
			if (ch != -1)
			{
				stream.Seek( -1, SeekOrigin.Current);
			}
		}
		//skips the rest of the line
		internal void ListBuilder()
		{
			int	ch;
			do
			{
				ch = stream.ReadByte();
				if ( ch == '\n' )
				{
					break;
				}
			}while ( ch != '\r' && ch != -1);
		}
		/// <summary>
		/// The real number contains 3 parts:
		/// 									-optional a sign
		/// 									-integer part(decimal) = 0-9
		/// 									-optional decimal point '.' 
		/// 									-fraction part(decimal) = 0-9 if a decimal point exists.
		/// Valid form: 	"-12.45" 
		/// 							"+24.431" 
		/// 							"12." 
		/// 							"-.34" 
		/// 							"24"
		/// </summary>
		/// <param name="buffer">Buffer to write the read characters to</param>
		/// <param name="type">type of the read token</param>
		/// <returns>number of characters written to buffer</returns>
		internal int QuoteAssistant(Byte[] buffer, out DeviceLoader type)
		{
			// The type stays lastTimer unless a '.' is read, which makes it reasonCount. When the
			// buffer fills, reading stops and the remaining digits stay in the stream.
			int		count = 0;
			type = DeviceLoader.lastTimer;
		
			// Example "-12.45": the sign, 1 and 2 are read, then '.', then 4 and 5 in the fraction
			// loop, giving a count of 6.
			bool fractionPartExist=false;
			bool valueStarted = false;
	
			int ch = stream.ReadByte();
			if ( ch != -1)
			{
				switch ( ch )
				{
					case '.':
						buffer[count++] = (Byte)ch;
						type = DeviceLoader.reasonCount;
						fractionPartExist = true;
						break;
					
						
					case '+':
					case '-':
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						buffer[count++] = (Byte)ch;
						valueStarted = true;
						break;
					
					default:
						// A first byte that is not numeric is pushed back, and 0 is returned.
						stream.Seek( -1, SeekOrigin.Current);
						break;
				}
			}
			if (valueStarted)
			{
				bool finished = false;
				while (count < buffer.Length)
				{
					ch = stream.ReadByte();
					if ( ch != -1)
					{
						switch ( ch )
						{
							case '.':
								buffer[count++] = (Byte)ch;
								type = DeviceLoader.reasonCount;
								fractionPartExist = true;
								finished = true;
								break;
							
							// A sign after the first character is still copied into the buffer.
							case '+':
							case '-':
								buffer[count++] = (Byte)ch;
								break;
							
							case '0':
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
							case '8':
							case '9':
								buffer[count++] = (Byte)ch;
								break;

							default :
								stream.Seek( -1, SeekOrigin.Current);
								finished = true;
								break;
						}
					}
					else 
					{
						finished = true;
					}
				
					if (finished)
					{
						break;
					}
				}
			}
			// A leading '.' skips the integer loop and goes straight to the fraction digits.
			if (fractionPartExist)
			{
				bool finished = false;
				while (count < buffer.Length)
				{
					ch = stream.ReadByte();
					if ( ch != -1)
					{
						switch ( ch )
						{
							case '0':
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
							case '8':
							case '9':
								buffer[count++] = (Byte)ch;
								break;

							default:
								stream.Seek( -1, SeekOrigin.Current);
								finished = true;
								break;
						}
					}
					else
					{
						finished = true;
					}
				
					if (finished)
					{
						break;
					}
				}
			}
			return count;
		}


		/// <summary>
		/// Reads the characters of a name up to the next white-space or delimiter.
		/// A '#' followed by two hexadecimal digits is turned into the byte they encode.
		/// example of a valid name: "/Type"
		/// </summary>
		/// <param name="buffer">Buffer to write the read characters to</param>
		/// <returns>Number of written bytes</returns>
		internal int PrintQueue(Byte[] buffer)
		{
			// Example: "#41" becomes the single byte 0x41, since 4<<4 gives 64 and 64 + 1 gives
			// 65.
			int		count = 0;
			
			
		
			bool finished = false;
			while (count < buffer.Length)
			{
				int ch = stream.ReadByte();
				switch (ch)
				{
				
					case '\n':
					case 0:
					case '\t':
					case '\f':
					case '\r':
					case ' ':
					case '%':
					case '/':
					case '<':
					case '>':
					case '(':
					case ')':
					case '[':
					case ']':
					case '{':
					case '}':
						// A delimiter is pushed back so the caller reads it as the start of the
						// next token.
						stream.Seek( -1, SeekOrigin.Current);
						finished = true;
						break;
					
					case -1:
						finished = true;
						break;
					
					case '#':
						bool ok = true;
						int high = -1;
						int low = -1;
						int first = stream.ReadByte();
						if ( first == -1 )
						{
							buffer[count++] = (Byte)'#';
							finished = true;
						}
						else if ( DisablePackage(first) )
						{
							high = ConnectBuilder(first) << 4;
						}
						else
						{
							// An invalid '#' sequence is kept as it is. If it does not fit, the
							// stream rewinds to the '#' so the whole sequence is read again later.
							if ( count + 2 > buffer.Length )
							{
								stream.Seek( -2, SeekOrigin.Current);
								finished = true;
							}
							else
							{
								buffer[count++] = (Byte)'#';
								buffer[count++] = (Byte)first;
							}
							ok = false;
						}
						
						if ( !finished && ok )
						{
							int second = stream.ReadByte();
							if ( second == -1 )
							{
								if ( count + 2 > buffer.Length )
								{
									stream.Seek( -2, SeekOrigin.Current);
								}
								else
								{
									buffer[count++] = (Byte)'#';
									buffer[count++] = (Byte)first;
								}
								finished = true;
							}
							else if ( DisablePackage(second) )
							{
								low = ConnectBuilder(second);
							}
							else
							{
								// Here three bytes were read ('#', first, second), so rewinding
								// three bytes reaches the '#' again.
								if ( count + 3 > buffer.Length )
								{
									stream.Seek( -3, SeekOrigin.Current);
									finished = true;
								}
								else
								{
									buffer[count++] = (Byte)'#';
									buffer[count++] = (Byte)first;
									buffer[count++] = (Byte)second;
								}
							}
						}
						
						if ( !finished && high != -1 && low != -1)
						{
							buffer[count++] = (Byte)(high + low);
						}
						break;
					
					default:
						buffer[count++] = (Byte)ch;
						break;
				}
				if ( finished )
				{
					break;
				}
			}
			return count;
		}


		/// <summary>
		/// A literal string starts with a parenthesis '(' and ends with the matching parenthesis ')'.
		/// Balanced parentheses inside the string are kept.
		/// A backslash followed by an end of line continues the string on the next line.
		/// The following escape sequences are supported:
		/// 	(\n)						x0a line feed
		/// 	(\r)						x0d carriage return
		/// 	(\b)						x08 backspace
		/// 	(\t)						x09 horizontal tab
		/// 	(\f)						x0c form feed
		/// 	(\\)						backslash
		/// 	(\()						open parenthesis
		/// 	(\))						close parenthesis
		///  (\ddd)					character code in octal, one to three digits
		/// Any other escaped character is written as it is.
		/// </summary>
		/// <param name="buffer">Buffer to write the read characters to</param>
		/// <returns>Number of written bytes</returns>
		internal int ConnectTemplate(Byte[] buffer)
		{
			// The opening '(' was already read by the caller, so the nesting level starts at 1.
			int	count = 0; 
			int n = buffer.Length;
			int parenLevel = 1;
			int obj = 0;
			while (count < buffer.Length)
			{
				obj = stream.ReadByte();
				switch (obj)
				{
					case -1:
						n = count;
						// Setting count to buffer.Length ends the loop. n holds the length of the
						// result.
						count = buffer.Length;
						break;
					
					case '(':
						parenLevel++;
						buffer[count++] = (Byte)obj;
						break;
					
					case ')':
						parenLevel--;
						if ( parenLevel == 0 )
						{
							n = count;
							count = buffer.Length;
						}
						else
						{
							buffer[count++] = (Byte)obj;
						}
						break;
					
					case '\\':
						obj = stream.ReadByte();
						switch (obj)
						{
							case -1:
								n = count;
								count = buffer.Length;
								break;
					
							case '\n':
								break;
					
							case 'n':
								buffer[count++] = 10;
								break;
					
							case 'r':
								buffer[count++] = 13;
								break;
					
							case 't':
								buffer[count++] = 9;
								break;
					
							case 'b':
								buffer[count++] = 8;
								break;
					
							case 'f':
								buffer[count++] = 12;
								break;
					
							case '(':
								buffer[count++] = 40;
								break;
					
							case ')':
								buffer[count++] = 41;
								break;
					
							case '\\':
								buffer[count++] = 92;
								break;
					
							case '0':
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
							case '8':
							case '9':
								int x;
								// The escape takes up to three digits, each step multiplying by 8.
								// Example: "\101" gives 1*64 + 0*8 + 1 = 65. A following digit is
								// pushed back.
								x = obj - 48;
								obj = stream.ReadByte();
								
								if ( obj >= 48 && obj <= 57)     		//Digit[0-9]
								{
									x = x * 8 + (obj - 48);
									obj = stream.ReadByte();
									if ( obj >= 48 && obj <= 57)
									{
										x = x*8 + (obj- 48);
									}
									else
									{
										if (obj != -1)
										{
											stream.Seek( -1, SeekOrigin.Current);
										}
									}
								}
								else
								{
									if (obj != -1)
									{
										stream.Seek( -1, SeekOrigin.Current);
									}
								}
								buffer[count++] = (Byte)x;
								break;
					
							// A backslash before "\r\n" or before "\r" alone continues the line,
							// and both bytes of "\r\n" are consumed.
							case '\r':
								obj = stream.ReadByte();
								if ( obj != '\n' && obj != -1)
								{
									stream.Seek( -1, SeekOrigin.Current);
								}
								break;
					
							default:
								buffer[count++] = (Byte)obj;
								break;
						}
						break;

					default:
						buffer[count++] = (Byte)obj;
						break;
				}
			}
			// A body longer than the buffer is cut at the buffer's end; the rest, up to the ')'
			// that closes it, is skipped so that it is not read as tokens.
			while (n == buffer.Length && parenLevel > 0)
			{
				obj = stream.ReadByte();
				if (obj == -1)
				{
					break;
				}
				if (obj == '\\')
				{
					stream.ReadByte();
				}
				else if (obj == '(')
				{
					parenLevel++;
				}
				else if (obj == ')')
				{
					parenLevel--;
				}
			}
			return n;
		}
		/// <summary>
		///A hex string starts with a '&lt;' and ends with a '&gt;'; the characters between are hexadecimal digits.
		///White-space between the digits is ignored.
		/// Every pair of hex digits is turned into one byte; a last unpaired digit is dropped.
		/// </summary>
		/// <param name="buffer">Buffer to write the read bytes to</param>
		/// <returns>Number of written bytes</returns>
		internal int ConnectForm(Byte[] buffer)
		{
			// The caller has already read the '<'. Example: "<4 1>" gives the byte 0x41. Other
			// bytes are ignored.
			int count = 0;
			int n = buffer.Length;
			bool isFirst = false;
			int first = 0;

			while (count < buffer.Length)
			{
				int obj = stream.ReadByte();
				switch (obj)
				{
					case -1:
					
						n = count;
						count = buffer.Length;
						break;
					
					case '>':
						n = count;
						count = buffer.Length;
						break;
					
					case '\n':
						break;
					
					case '\r':
						break;
					
					case ' ':
						break;
					
					case '\t':
						break;
					
					case '\f':
						break;
					
					
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
					case 'A':
					case 'B':
					case 'C':
					case 'D':
					case 'E':
					case 'F':
					case 'a':
					case 'b':
					case 'c':
					case 'd':
					case 'e':
					case 'f':
						if ( isFirst )
						{
							buffer[count] = (Byte)((first * 16) + (PluginType.ConnectBuilder(obj)));
							count++;
						}
						else
						{
							first = PluginType.ConnectBuilder(obj);
						}
						// A byte is written only when a pair is complete, so a last odd digit
						// produces nothing.
						isFirst = !isFirst;
						break;

					default:
						break;
				}
			}
			// A body longer than the buffer is cut at the buffer's end; the rest, up to the '>',
			// is skipped so that it is not read as tokens.
			while (n == buffer.Length)
			{
				int obj = stream.ReadByte();
				if (obj == -1 || obj == '>')
				{
					break;
				}
			}
			return n;
		}
			
		/// <summary>
		/// Determines the keyword held in the buffer.
		/// </summary>
		/// <param name="buffer">Buffer holding the characters of the token</param>
		/// <param name="length">Number of characters in the buffer</param>
		/// <returns>type of the keyword</returns>
		static internal DeviceLoader FindConnection(Byte[] buffer, int length)
		{
			// The match needs the exact length, so "trueX" is not read as true. An empty or
			// unknown token gives wrapperEnabled.
			if (length > 0)
			{
				int nBy = buffer[0];
				switch (nBy)
				{
					case 'R':
						if (length == 1 &&
							buffer[0]== 'R')
						{
							return DeviceLoader.sessionList;
						}
						break;
	
					case 't':
						if (length == 4 &&
							buffer[0]== 't' &&
							buffer[1]== 'r' &&
							buffer[2]== 'u' &&
							buffer[3]== 'e')
						{
							return DeviceLoader.categoryList;
						}
						else if (length == 7 &&
							buffer[0]== 't' &&
							buffer[1]== 'r' &&
							buffer[2]== 'a' &&
							buffer[3]== 'i' &&
							buffer[4]== 'l' &&
							buffer[5]== 'e' &&
							buffer[6]== 'r')
						{
							return DeviceLoader.currentData;
						}
						break;
	
					case 'f':
						if (length == 5 &&
							buffer[0]== 'f' &&
							buffer[1]== 'a' &&
							buffer[2]== 'l' &&
							buffer[3]== 's' &&
							buffer[4]== 'e')
						{
							return DeviceLoader.handlerAvailable;
						}
						break;
	
					case 'n':
						if (length == 4 &&
							buffer[0]== 'n' &&
							buffer[1]== 'u' &&
							buffer[2]== 'l' &&
							buffer[3]== 'l')
						{
							return DeviceLoader.urlInitialized;
						}
						break;
	
					case 'o':
						if (length == 3 &&
							buffer[0]== 'o' &&
							buffer[1]== 'b' &&
							buffer[2]== 'j')
						{
							return DeviceLoader.lastFilter;
						}
						break;
					
	
					case 'e':
						if (length == 6 &&
							buffer[0]== 'e' &&
							buffer[1]== 'n' &&
							buffer[2]== 'd' &&
							buffer[3]== 'o' &&
							buffer[4]== 'b' &&
							buffer[5]== 'j')
						{
							return DeviceLoader.captionSet;
						}
						else if (length == 9 &&
							buffer[0]== 'e' &&
							buffer[1]== 'n' &&
							buffer[2]== 'd' &&
							buffer[3]== 's' &&
							buffer[4]== 't' &&
							buffer[5]== 'r' &&
							buffer[6]== 'e' &&
							buffer[7]== 'a' &&
							buffer[8]== 'm')
						{
							return DeviceLoader.currentSyncObject;
						}
						break;
	
					case 's':
						if (length == 6 &&
							buffer[0]== 's' &&
							buffer[1]== 't' &&
							buffer[2]== 'r' &&
							buffer[3]== 'e' &&
							buffer[4]== 'a' &&
							buffer[5]== 'm')
						{
							return DeviceLoader.keywordsToken;
						}
						else if (length == 9 &&
							buffer[0]== 's' &&
							buffer[1]== 't' &&
							buffer[2]== 'a' &&
							buffer[3]== 'r' &&
							buffer[4]== 't' &&
							buffer[5]== 'x' &&
							buffer[6]== 'r' &&
							buffer[7]== 'e' &&
							buffer[8]== 'f')
						{
							return DeviceLoader.versionHandle;
						}
						break;
	
					case 'x':
						if (length == 4 &&
							buffer[0]== 'x' &&
							buffer[1]== 'r' &&
							buffer[2]== 'e' &&
							buffer[3]== 'f')
						{
							return DeviceLoader.uriCache;
						}
						break;
				}
			}
			return DeviceLoader.wrapperEnabled;
		}
		
		internal int ExtractPackage(Byte[] buffer, out DeviceLoader type)
		{
			int	count = 0;
			int ch = 0;
			bool repeat = true;
			// White space and comments are skipped here, and the token is then chosen by its first
			// byte.
			while(repeat)
			{
				ch = stream.ReadByte();
				switch (ch)
				{
					case '\n':
					case '\r':
					case 0:
					case '\f':
					case '\t':
					case ' ':
						ReduceStore();
						continue;
					
					case '%':
						ListBuilder();
						continue;
					
					case '/':
						count = PrintQueue(buffer);
						type = DeviceLoader.parentReason;
						return count;
					
					case '(':
						count = ConnectTemplate(buffer);
						type = DeviceLoader.cancelAvailable;
						return count;
					
					case ')':
						type = DeviceLoader.handlerEnabled;
						repeat = false;
						continue;

					case '<': 
						ch = stream.ReadByte();
						// "<<" is a marker. Any other byte is pushed back and read as the start of
						// a hex string.
						if ( ch == '<')
						{
							type = DeviceLoader.messageSet;
						}
						else
						{
							stream.Seek( -1, SeekOrigin.Current);
							count = ConnectForm(buffer);
							type = DeviceLoader.cancelAvailable;
						}
						return count;
					
					case '>':
						ch = stream.ReadByte();
						if ( ch == '>')
						{
							type = DeviceLoader.containerLength;
							return count;
						}
						else
						{
							type = DeviceLoader.handlerEnabled;
							repeat = false;
						}
						continue;
					
					// Delimiter tokens return a count of 0 and write nothing to the buffer.
					case '[':
						type = DeviceLoader.namesLength;
						return count;

					case ']':
						type = DeviceLoader.line;
						return count;

					case '{':
						type = DeviceLoader.keywordsSet;
						return count;

					case '}':
						type = DeviceLoader.wrapperDisposed;
						return count;

					case '-':
					case '+':
					case '.':
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						// The first character is pushed back so QuoteAssistant reads the sign, dot
						// or digit itself.
						stream.Seek( -1, SeekOrigin.Current);
						count = QuoteAssistant(buffer, out type);
						return count;
						
					
					case -1: 
						type = DeviceLoader.timerCollection;
						return count;
					
					default:
						// Any other byte is read again as the start of a bare word, which is then
						// matched against the keywords.
						stream.Seek( -1, SeekOrigin.Current);
						count = PrintQueue(buffer);
						type = FindConnection(buffer, count);
						return count;
				}
			}
		
			// Reached only through ')' or a single '>'. The result is -1 with handlerEnabled.
			type = DeviceLoader.handlerEnabled;
			return -1;
		}
	}
}
