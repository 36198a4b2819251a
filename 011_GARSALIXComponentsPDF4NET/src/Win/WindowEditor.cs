using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Permit to do lexical analisys in a PDFStream.
	/// </summary>
	class WindowEditor
	{
		/// <summary>
		/// The stream that must be analyzed.
		/// </summary>
		private PDFStream stream;

		/// <summary>
		/// Creates the analyzer.
		/// </summary>
		/// <param name="stream">Stream that must be analyzed.</param>
		internal WindowEditor(PDFStream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Verify if the parameter is an Hexa digit.
		/// </summary>
		/// <param name="value">Digit that must be verfied</param>
		/// <returns>True if the digit is hexa, false else.</returns>
		internal static bool CloneToolbox(int value)
		{
			return (value >= '0' && value <= '9') ||
				(value >= 'A' && value <= 'F') ||
				(value >= 'a' && value <= 'f');
		}

		/// <summary>
		/// Convert an hexa digit into an integer.
		/// </summary>
		/// <param name="value">The hexa digit that must be converted</param>
		/// <returns>The integer value whiche corresponds to the hexa digit.</returns>
		internal static int BatchBuildPath(int value)
		{
			if (value >= '0' && value <= '9')
				return value - '0';
			else if (value >= 'A' && value <= 'F')
				return value - 'A' + 10;
			else if (value >= 'a' && value <= 'f')
				return value - 'a' + 10;
			// Non-hex input yields 0. Callers check with CloneToolbox first.
			return 0;
		}

		/// <summary>
		/// Analyze the tipe of the content
		/// </summary>
		/// <param name="token"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		internal static StoreType DeployMenu(byte[] token, int length)
		{
			if (length > 0)
			{
				switch (token[0])
				{
					case (byte)'R':
						if (length == 1 && token[0] == (byte)'R')
							return StoreType.currentNode;
						break;


					case (byte)'t':
						if (length == 4 &&
							token[0] == (byte)'t' &&
							token[1] == (byte)'r' &&
							token[2] == (byte)'u' &&
							token[3] == (byte)'e')
							return StoreType.dataHandle;
						if (length == 7 &&
							token[0] == (byte)'t' &&
							token[1] == (byte)'r' &&
							token[2] == (byte)'a' &&
							token[3] == (byte)'i' &&
							token[4] == (byte)'l' &&
							token[5] == (byte)'e' &&
							token[6] == (byte)'r')
							return StoreType.handlerSet;
						break;

					case (byte)'f':
						if (length == 5 &&
							token[0] == (byte)'f' &&
							token[1] == (byte)'a' &&
							token[2] == (byte)'l' &&
							token[3] == (byte)'s' &&
							token[4] == (byte)'e')
							return StoreType.categoryEnabled;
						break;

					case (byte)'n':
						if (length == 4 &&
							token[0] == (byte)'n' &&
							token[1] == (byte)'u' &&
							token[2] == (byte)'l' &&
							token[3] == (byte)'l')
							return StoreType.handlerPosition;
						break;

					case (byte)'o':
						if (length == 3 &&
							token[0] == (byte)'o' &&
							token[1] == (byte)'b' &&
							token[2] == (byte)'j')
							return StoreType.syncObjectDisposed;
						break;

					case (byte)'e':
						if (length == 6 &&
							token[0] == (byte)'e' &&
							token[1] == (byte)'n' &&
							token[2] == (byte)'d' &&
							token[3] == (byte)'o' &&
							token[4] == (byte)'b' &&
							token[5] == (byte)'j')
							return StoreType.lastTimer;
						if (length == 9 &&
							token[0] == (byte)'e' &&
							token[1] == (byte)'n' &&
							token[2] == (byte)'d' &&
							token[3] == (byte)'s' &&
							token[4] == (byte)'t' &&
							token[5] == (byte)'r' &&
							token[6] == (byte)'e' &&
							token[7] == (byte)'a' &&
							token[8] == (byte)'m')
							return StoreType.categoryInstance;
						break;

					case (byte)'s':
						if (length == 6 &&
							token[0] == (byte)'s' &&
							token[1] == (byte)'t' &&
							token[2] == (byte)'r' &&
							token[3] == (byte)'e' &&
							token[4] == (byte)'a' &&
							token[5] == (byte)'m')
							return StoreType.optionsCount;
						if (length == 9 &&
							token[0] == (byte)'s' &&
							token[1] == (byte)'t' &&
							token[2] == (byte)'a' &&
							token[3] == (byte)'r' &&
							token[4] == (byte)'t' &&
							token[5] == (byte)'x' &&
							token[6] == (byte)'r' &&
							token[7] == (byte)'e' &&
							token[8] == (byte)'f')
							return StoreType.variableID;
						break;

					case (byte)'x':
						if (length == 4 &&
							token[0] == (byte)'x' &&
							token[1] == (byte)'r' &&
							token[2] == (byte)'e' &&
							token[3] == (byte)'f')
							return StoreType.lockAvailable;
						break;
				}
			}
			return StoreType.valuesInitialized;
		}

		/// <summary>
		/// Eat the white characters, and carriege return, line feed
		/// </summary>
		internal void CheckPlugin()
		{
			int ch;
			do
				ch = this.stream.ReadByte();
			while (PathInfo.BatchBuildPath(ch));
			// Steps back over the first non-whitespace byte so the next read gets it. At end of
			// stream there is nothing to step back over.
			if (ch != -1)
			{
				this.stream.Seek(-1, SeekOrigin.Current);
			}
		}

		/// <summary>
		/// Eat characters between cr and lf.
		/// </summary>
		internal void SortWindow()
		{
			int ch;
			do
			{
				ch = this.stream.ReadByte();
				// Stops after LF, after CR, or at end of stream. For a CR LF pair, the LF is left
				// for the next read.
				if (ch == (int)'\n')
					break;
			}
			while (ch != '\r' && ch != -1) ;
		}

		/// <summary>
		/// Reads a number into the buffer.
		/// </summary>
		/// <param name="buffer">Buffer that receives the characters of the number.</param>
		/// <param name="type">Kind of the number that was read.</param>
		/// <returns>Count of characters written to the buffer.</returns>
		internal int ExtractLine(Byte[] buffer, out StoreType type)
		{
			int count = 0;
			// userDataAvailable is returned when no number starts at the current position. In that
			// case the byte is pushed back and count is 0.
			type = StoreType.userDataAvailable;
			bool isFloat = false;
			bool isNumber = false;
			int ch = this.stream.ReadByte();

			if (ch != -1)
			{
				switch (ch)
				{
					case '.':
						buffer[count++] = (byte)ch;
						type = StoreType.uriDisposed;
						isFloat = true;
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
						buffer[count++] = (byte)ch;
						isNumber = true;
						break;

					default:
						this.stream.Seek(-1, SeekOrigin.Current);
						break;
				}
			}
			// A sign or digit starts the integer part. A '.' switches to the fraction loop, which
			// starts from the current count.
			if (isNumber)
			{
				// The number is integer
				bool finished = false;
				// A number longer than the buffer is cut at buffer.Length, and the remaining
				// digits stay in the stream.
				while (count < buffer.Length)
				{
					ch = this.stream.ReadByte();
					if (ch != -1)
						switch (ch)
						{
							// Must be a decimal number
							case '.':
								buffer[count++] = (byte)ch;
								type = StoreType.uriDisposed;
								isFloat = true;
								finished = true;
								break;

							// End of the number...
							default:
								if (ch == '0' || (ch > '0' && ch <= '9'))
									buffer[count++] = (byte)ch;
								else
								{
									this.stream.Seek(-1, SeekOrigin.Current);
									finished = true;
								}
								break;
						}
					else
						finished = true;
					if (finished)
						break;
				}
			}

			// Must be a float number
			if (isFloat)
			{
				bool finished = false;
				while (count < buffer.Length)
				{
					ch = this.stream.ReadByte();
					if (ch != -1)
					{
						if (ch == '0' || (ch > '0' && ch <= '9'))
							buffer[count++] = (byte)ch;
						else
						{
							this.stream.Seek(-1, SeekOrigin.Current);
							finished = true;
						}
					}
					else
						finished = true;
					if (finished)
						break;
				}
			}

			return count;
		}

		/// <summary>
		/// Reads a name into the buffer, decoding #xx escapes.
		/// </summary>
		/// <param name="buffer">Buffer that receives the name.</param>
		/// <returns>Count of bytes written to the buffer.</returns>
		internal int DisposeRegistry(Byte[] buffer)
		{
			int count = 0;
			bool done = false;
			while (count < buffer.Length)
			{
				int ch = this.stream.ReadByte();
				switch (ch)
				{
					case -1:
						done = true;
						break;

					// Whitespace and delimiters end the name and are pushed back for the next
					// token.
					case 0:
					case 9:
					case 10:
					case 12:
					case 13:
					case 32:
					case (int)'%':
					case (int)'(':
					case (int)')':
					case (int)'<':
					case (int)'>':
					case (int)'[':
					case (int)']':
					case (int)'{':
					case (int)'}':
					case (int)'/':
						{
							this.stream.Seek(-1, SeekOrigin.Current);
							done = true;
						}
						break;

					case (int)'#':
						{
							int high = 0;

							ch = this.stream.ReadByte();
							switch (ch)
							{
								case -1:
									done = true;
									break;
								default:
									if (CloneToolbox(ch))
									{
										// "#4A" yields 4*16+10 = 74. An invalid first digit ends
										// the name with the '#' dropped.
										high = BatchBuildPath(ch) * 16;
										break;
									}
									else
									{
										this.stream.Seek(-1, SeekOrigin.Current);
										done = true;
										break;
									}
							}
							if (!done)
							{
								ch = this.stream.ReadByte();
								switch (ch)
								{
									case -1:
										// A '#' with one digit before end of stream keeps that
										// digit as the high nibble. "#4" yields 0x40.
										buffer[count++] = (byte)high;
										done = true;
										break;
									default:
										if (CloneToolbox(ch))
										{
											buffer[count++] = (byte)(high + BatchBuildPath(ch));
										}
										else
										{
											this.stream.Seek(-1, SeekOrigin.Current);
											done = true;
										}
										break;
								}
							}
						}
						break;

					default:
						buffer[count++] = (byte)ch;
						break;
				}
				if (done)
					break;
			}
			return count;
		}

		/// <summary>
		/// Reads a literal string into the buffer, decoding escapes.
		/// </summary>
		/// <param name="buffer">Buffer that receives the string.</param>
		/// <returns>Count of bytes written to the buffer.</returns>
		internal int FreePackage(Byte[] buffer)
		{
			int count = 0;
			int length = 0;
			// Starts at 1 because the opening '(' has already been consumed. Balanced inner
			// parentheses are kept as data, and the ')' that brings depth to 0 is dropped.
			int depth = 1;
			int octal = 0;
			int ch = 0;

			while (count < buffer.Length)
			{
				ch = this.stream.ReadByte();
				switch (ch)
				{
					case -1:
						length = count;
						// Setting count to buffer.Length leaves the loop. length holds the real
						// byte count. If the buffer fills first, length stays 0.
						count = buffer.Length;
						break;

					case (int)'(':
						depth++;
						buffer[count++] = (byte)ch;
						break;

					case (int)')':
						depth--;
						if (depth == 0)
						{
							length = count;
							count = buffer.Length;
						}
						else
							buffer[count++] = (byte)ch;
						break;

					case (int)'\\':
						ch = this.stream.ReadByte();
						switch (ch)
						{
							case -1:
								length = count;
								count = buffer.Length;
								break;

							case 'n':
								buffer[count++] = (byte)'\n';
								break;

							case 'r':
								buffer[count++] = (byte)'\r';
								break;

							case 't':
								buffer[count++] = (byte)'\t';
								break;

							case 'b':
								buffer[count++] = (byte)'\b';
								break;

							case 'f':
								buffer[count++] = (byte)'\f';
								break;

							case (int)'(':
								buffer[count++] = (byte)'(';
								break;

							case (int)')':
								buffer[count++] = (byte)')';
								break;

							case (int)'\\':
								buffer[count++] = (byte)'\\';
								break;

							case '0':
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
								octal = ch - '0';
								ch = this.stream.ReadByte();
								if (ch >= '0' && ch <= '7')
								{
									// Up to three octal digits are read, for example "\101" gives
									// 65. Values above 255 are truncated by the byte cast.
									octal = (octal * 8) + (ch - '0');
									ch = this.stream.ReadByte();
									if (ch >= '0' && ch <= '7')
									{
										octal = octal * 8 + (ch - '0');
									}
									else if (ch != -1)
									{
										this.stream.Seek(-1, SeekOrigin.Current);
									}
								}
								else if (ch != -1)
								{
									this.stream.Seek(-1, SeekOrigin.Current);
								}
								buffer[count++] = (byte)octal;
								break;

							// A backslash before CR, CR LF or LF is a line continuation and adds
							// no byte.
							case '\r':
								ch = this.stream.ReadByte();
								if (ch != '\n' && ch != -1)
								{
									this.stream.Seek(-1, SeekOrigin.Current);
								}
								break;

							// Does nothing, illegal escape sequence, sometimes.
							case '\n':
								break;

							default:
								buffer[count++] = (byte)ch;
								break;
						}
						break;

					default:
						buffer[count++] = (byte)ch;
						break;
				}
			}
			return length;
		}

		/// <summary>
		/// Reads a hexadecimal string into the buffer.
		/// </summary>
		/// <param name="buffer">Buffer that receives the decoded bytes.</param>
		/// <returns>Count of bytes written to the buffer.</returns>
		internal int CloseMemory(Byte[] buffer)
		{
			int count = 0;
			int length = 0;
			bool secondDigit = false;
			int high = 0;

			while (count < buffer.Length)
			{
				int ch = this.stream.ReadByte();
				switch (ch)
				{
					case -1:
						length = count;
						count = buffer.Length;
						break;

					// Ignore the white characters.
					case 9:
					case 0:
					case 12:
					case 10:
						break;

					case ' ':
					case '\r':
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
					case 'a':
					case 'b':
					case 'c':
					case 'd':
					case 'e':
					case 'f':
					case 'A':
					case 'B':
					case 'C':
					case 'D':
					case 'E':
					case 'F':
						if (secondDigit)
						{
							// Two hex digits form one byte, for example "4A" gives 74. A single
							// digit left unpaired at '>' is dropped.
							buffer[count] = (byte)((high * 16) + BatchBuildPath(ch));
							count++;
						}
						else
						{
							high = BatchBuildPath(ch);
						}
						secondDigit = !secondDigit;
						break;

					case '>':
						// As in FreePackage, a string that fills the buffer before '>' returns
						// length 0.
						length = count;
						count = buffer.Length;
						break;
				}
			}
			return length;
		}

		/// <summary>
		/// Reads the next token from the stream.
		/// </summary>
		/// <param name="buffer">Buffer that receives the token.</param>
		/// <param name="type">Kind of the token that was read.</param>
		/// <returns>Count of bytes written to the buffer.</returns>
		internal int ClearDatabase(Byte[] buffer, out StoreType type)
		{
			int count = 0;
			int ch = 0;
			bool reading = true;

			while (reading)
			{
				ch = this.stream.ReadByte();
				switch (ch)
				{
					case -1:
						type = StoreType.querySet;
						return count;

					case 9:
					case 0:
					case 10:
					case 12:
					case 13:
					case 32:
						this.CheckPlugin();
						break;

					case '%':
						this.SortWindow();
						break;

					case '/':
						count = this.DisposeRegistry(buffer);
						type = StoreType.syncObjectMap;
						return count;

					case '(':
						count = this.FreePackage(buffer);
						type = StoreType.currentColor;
						return count;

					case ')':
						type = StoreType.handlerLength;
						reading = false;
						break;

					case '<':
						ch = this.stream.ReadByte();
						// A single '<' starts a hex string, and '<<' is a dictionary marker. The
						// byte after '<' is pushed back so CloseMemory reads it as a digit.
						if (ch != '<')
						{
							this.stream.Seek(-1, SeekOrigin.Current);
							count = this.CloseMemory(buffer);
							type = StoreType.currentColor;
						}
						else
							type = StoreType.reasonAvailable;
						return count;

					case '>':
						ch = this.stream.ReadByte();
						// A single '>' is unexpected here. It ends the loop and returns -1 with
						// handlerLength.
						if (ch != '>')
						{
							type = StoreType.handlerLength;
							reading = false;
							break;
						}
						else
							type = StoreType.urlInitialized;
						return count;

					case '[':
						type = StoreType.firstLog;
						return count;

					case ']':
						type = StoreType.reasonHandle;
						return count;

					case '{':
						type = StoreType.firstFilter;
						return count;

					case '}':
						type = StoreType.path;
						return count;

					case '+':
					case '-':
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
						{
							// Back the character so the number is read whole
							this.stream.Seek(-1, SeekOrigin.Current);
							count = this.ExtractLine(buffer, out type);
						}
						return count;

					default:
						{
							// Back the character for a correct interpretation in the DisposeRegistry()
							this.stream.Seek(-1, SeekOrigin.Current);
							count = this.DisposeRegistry(buffer);

							// Analyze the token to know even if it's a Boolean or a null value.
							type = DeployMenu(buffer, count);
						}
						return count;
				}
			}

			// Only reached through an unmatched ')' or a single '>'. The returned -1 tells callers
			// this is not a byte count.
			type = StoreType.handlerLength;
			return -1;
		}
	}
}
