/*
 * Parses serialized COS objects into PDFCosObject trees, using a ReferenceLoader that copies each
 * token's bytes into a shared caller buffer and reports the token's kind and length. ReadObject
 * reads a header of two numbers and a marker token, then dispatches on the next token to
 * ReadArray, ReadDictionary or a scalar, and may pull raw stream bytes through ReadStreamData.
 * ReadArray and ReadDictionaryContent recurse into each other for nested containers. Every scanner
 * call overwrites the buffer, so each token's text is consumed before the next call, and any
 * scanner failure or unexpected token makes the reader return null.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class CosObjectReader
	{
		/// <summary>
		/// Stream the scanner reads from; ReadObject and ReadStreamData also read it directly for
		/// stream data.
		/// </summary>
		readonly private PDFStream m_sourceStream;
		readonly private ReferenceLoader m_scanner;
		/// <summary>
		/// Handler that string tokens and stream data pass through; it starts as a BuilderService
		/// and can be swapped through SecurityHandler.
		/// </summary>
		private PDFSecurityHandler m_sh;

		internal CosObjectReader(PDFStream sourceStream)
		{
			m_sourceStream = sourceStream;
			m_scanner = new ReferenceLoader(sourceStream);
			m_sh = new BuilderService();
		}

		internal PDFStream SourceStream
		{
			get
			{
				return m_sourceStream;
			}
		}

		internal ReferenceLoader Scanner
		{
			get
			{
				return m_scanner;
			}
		}

		internal PDFSecurityHandler SecurityHandler
		{
			get
			{
				return m_sh;
			}
			set
			{
				m_sh = value;
			}
		}

		/// <summary>
		/// Reads array items until a containerLength token. Numbers are held back in n1/n2, counted
		/// by indRefPart, because two numbers followed by urlDisposed form an indirect reference.
		/// For the numbers 1 2 3: the third number finds two pending, so it adds 1, shifts 2 into
		/// n1 and stores 3 as n2. A following non-number token then flushes 2 and 3 as plain
		/// numbers.
		/// </summary>
		internal PDFCosArray ReadArray(byte[] streamBuffer, long streamLength, int objectNum)
		{
			int n1 = 0;
			int n2 = 0;
			int indRefPart = 0;

			PDFCosArray content = new PDFCosArray ();

			while (true) 
			{
				PaneInvoker token;
				int tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

				if (tokenLength < 0) 
				{
					return null;
				}

				// Any token other than a number or the reference marker means the pending numbers
				// were plain values, so they are added in order before this token is handled.
				if (token != PaneInvoker.currentSession && token != PaneInvoker.urlDisposed)
				{
					if (indRefPart > 0) 
					{
						content.Add (new PDFCosNumber(n1));
					}

					if (indRefPart > 1) 
					{
						content.Add (new PDFCosNumber(n2));
					}

					indRefPart = 0;
				}

				// A third consecutive number slides the two-number window along by emitting the
				// oldest one.
				if (token == PaneInvoker.currentSession && (indRefPart == 2))
				{
					content.Add (new PDFCosNumber(n1));
					n1 = n2;
					indRefPart--;
				}

				switch (token) 
				{
				case PaneInvoker.containerLength:
				{
					content.SaveReference = false;
					return content;
				}
				case PaneInvoker.currentSession:
				{
					if (indRefPart == 0) 
					{
						n1 = (int)TextFileStack.UncheckAssembly (streamBuffer, 0, tokenLength);
					}

					if (indRefPart == 1) 
					{
						n2 = (int)TextFileStack.UncheckAssembly (streamBuffer, 0, tokenLength);
					}

					indRefPart++;
					break;
				}
				case PaneInvoker.urlDisposed:
				{
					// The reference marker is valid only directly after exactly two pending
					// numbers.
					if (indRefPart != 2) 
					{
						return null;
					}

					content.Add (new PDFCosIndirectReference (n1, n2));
					indRefPart = 0;
					break;
				}
				case PaneInvoker.lastOptions:
				{
					// Nested containers reuse the same buffer and scanner, and a null from any
					// depth aborts the whole array.
					PDFCosArray inner = ReadArray (streamBuffer, streamLength, objectNum);
					if (inner == null) 
					{
						return null;
					}
					content.Add (inner);
					break;
				}
				case PaneInvoker.cancelInstance:
				{
					PDFCosDictionary dict = ReadDictionary (streamBuffer, streamLength, objectNum);
					if (dict == null) 
					{
						return null;
					}
					content.Add (dict);
					break;
				}
				case PaneInvoker.pathCollection:
				{
					// Name tokens are prefixed with the text from AddinList.ToggleFile(177) and
					// resolved through PDFNames.GetMatchingName, as in every other reader here.
					content.Add (PDFNames.GetMatchingName (AddinList.ToggleFile(177) + AssistantEditor.RebuildDeployment.EnableForm (streamBuffer, 0, tokenLength)));
					break;
				}
				case PaneInvoker.valuesDisposed:
				{
					content.Add (new PDFCosNumber (TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength)));
					break;
				}
				case PaneInvoker.idID:
				{
					// The token is copied because the next scanner call reuses streamBuffer. The
					// handler's null result becomes an empty byte array.
					byte[] data = new byte[tokenLength];
					System.Array.Copy (streamBuffer, data, tokenLength);

					data = m_sh.CleanVector (data, (int)streamLength, objectNum);

					if (data == null)
					{
						data = new byte[0];
					}

					// The string keeps both its decoded text and its raw bytes.
					PDFCosString str = new PDFCosString (TextFileStack.ToggleFile(data, 0, data.Length));
					str.BinaryValue = data;
					content.Add (str);

					break;
				}
				case PaneInvoker.messageInitialized:
				{
					content.Add (new PDFCosBoolean (true));
					break;
				}
				case PaneInvoker.nextNames:
				{
					content.Add (new PDFCosBoolean (false));
					break;
				}
				case PaneInvoker.sessionID:
				{
					content.Add (PDFCosNull.ProcessConfig);
					break;
				}
				default:
					// An unrecognised token fails the entire array, not just this item.
					return null;
				}
			} 
		}

		internal PDFCosDictionary ReadDictionary(byte[] streamBuffer, long streamLength, int objectNum)
		{
			return new PDFCosDictionary(ReadDictionaryContent(streamBuffer, streamLength, objectNum));
		}

		/// <summary>
		/// Reads key/value pairs until a versionLength token or a two-byte nameInstance token with
		/// the bytes checked below. The inner loop lets a token that was already scanned, after a
		/// lone number value, be handled again as the next key or terminator without another
		/// scanner call.
		/// </summary>
		internal System.Collections.Generic.Dictionary<PDFCosName, PDFCosObject> ReadDictionaryContent(byte[] streamBuffer, long streamLength, int objectNum)
		{
			string keyName = null;
			bool streamReaded = true;

			System.Collections.Generic.Dictionary<PDFCosName, PDFCosObject> dict = new System.Collections.Generic.Dictionary<PDFCosName, PDFCosObject>();

			while (true) 
			{
				PaneInvoker token;
				int tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

				if (tokenLength < 0) 
				{
					return null;
				}

				streamReaded = true;

				while(streamReaded)
				{
					streamReaded = false;

					if (token == PaneInvoker.versionLength)
					{
						return dict;
					}
					if (token == PaneInvoker.nameInstance && tokenLength == 2 && streamBuffer[0]==0x49 && streamBuffer[1]==0x44)
					{
						return dict;
					}
					// Where a key is expected, anything other than a name or a terminator aborts
					// the dictionary.
					if (token != PaneInvoker.pathCollection)
					{
						return null;
					}

					// The key text is captured now because the value scan overwrites the buffer.
					keyName = AssistantEditor.RebuildDeployment.EnableForm (streamBuffer, 0, tokenLength);

					tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

					if (tokenLength < 0) 
					{
						return null;
					}

					PDFCosObject content = null;

					switch (token) 
					{
					case PaneInvoker.lastOptions:
					{
						content = ReadArray (streamBuffer, streamLength, objectNum);
						if (content == null) 
						{
							return null;
						}
						break;
					}
					case PaneInvoker.cancelInstance:
					{
						PDFCosDictionary dictionary = ReadDictionary (streamBuffer, streamLength, objectNum);
						if (dictionary == null) 
						{
							return null;
						}
						content = dictionary;
						break;
					}
					case PaneInvoker.pathCollection:
					{
						content = PDFNames.GetMatchingName (AddinList.ToggleFile(177) + AssistantEditor.RebuildDeployment.EnableForm (streamBuffer, 0, tokenLength));
						break;
					}
					case PaneInvoker.valuesDisposed:
					{
						content = new PDFCosNumber (TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength));
						break;
					}
					case PaneInvoker.idID:
					{
						byte[] data = new byte[tokenLength];
						System.Array.Copy (streamBuffer, data, tokenLength);
						data = m_sh.CleanVector (data, (int)streamLength, objectNum);
						if (data == null) 
						{
							content = new PDFCosString ();
						} 
						else 
						{
							content = new PDFCosString (TextFileStack.ToggleFile(data, 0, data.Length));
							(content as PDFCosString).BinaryValue = data;
						}

						break;
					}
					case PaneInvoker.messageInitialized:
					{
						content = new PDFCosBoolean (true);
						break;
					}
					case PaneInvoker.nextNames:
					{
						content = new PDFCosBoolean (false);
						break;
					}
					case PaneInvoker.sessionID:
					{
						content = PDFCosNull.ProcessConfig;
						break;
					}
					// A number needs one token of lookahead. If a terminator or name follows, the
					// number is stored as a plain value and that token is reprocessed as the next
					// key. For a key with the value 12 followed by another name, 12 is stored and
					// the name becomes the next key. Two numbers followed by urlDisposed form a
					// reference; any other pattern fails.
					case PaneInvoker.currentSession:
					{
						long n1 = (long)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);
						tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

						if (tokenLength < 0) 
						{
							return null;
						}

						if (token == PaneInvoker.versionLength || token == PaneInvoker.pathCollection ||
							(token == PaneInvoker.nameInstance && tokenLength == 2 && streamBuffer[0]==0x49 && streamBuffer[1]==0x44))
						{
							PDFCosName numberKey = PDFNames.GetMatchingName (AddinList.ToggleFile(177) + keyName);
							dict [numberKey] = new PDFCosNumber (n1);
							streamReaded = true;
							// Continue returns to the inner loop with streamReaded true, reusing
							// the token already read.
							continue;
						}

						if (token == PaneInvoker.currentSession) 
						{
							long n2 = (long)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);
							tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

							if (tokenLength < 0)
							{
								return null;
							}

							if (token == PaneInvoker.urlDisposed)
							{
								content = new PDFCosIndirectReference ((int) n1, (int) n2);
								break;
							} 
						} 
						return null;
					}
					default:
					{
						return null;
					}
					}

					// Indexer assignment means a repeated key keeps only its last value.
					if (keyName != null) 
					{
						PDFCosName key = PDFNames.GetMatchingName (AddinList.ToggleFile(177) + keyName);
						dict [key] = content;
					}

					keyName = null;
					content = null;

				}
			}
		}

		/// <summary>
		/// Reads a single value with no object header, passing zeros as the numbers for nested
		/// containers. A dictionary becomes a PDFCosDictionaryContainer tagged with objectNum.
		/// Strings here bypass the security handler, and both number token kinds become plain
		/// numbers.
		/// </summary>
		internal PDFCosObject ReadBasicType(byte[] streamBuffer, int objectNum)
		{
			PDFCosObject content = null;

			PaneInvoker token;
			int tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

			if (tokenLength < 0) 
			{
				return null;
			}

			switch (token) 
			{
			case PaneInvoker.lastOptions:
			{
				content = ReadArray (streamBuffer, 0, 0);
				if (content == null) 
				{
					return null;
				}
				break;
			}
			case PaneInvoker.cancelInstance:
			{
				System.Collections.Generic.Dictionary<PDFCosName, PDFCosObject> dict = ReadDictionaryContent (streamBuffer, 0, 0);
				if (dict == null) 
				{
					return null;
				}
				content = new PDFCosDictionaryContainer (dict);
				(content as PDFCosDictionaryContainer).CopyOptions = objectNum;
				(content as PDFCosDictionaryContainer).OriginalObjectNumber = objectNum;
				break;
			}
			case PaneInvoker.pathCollection:
			{
				content = PDFNames.GetMatchingName (AddinList.ToggleFile(177) + AssistantEditor.RebuildDeployment.EnableForm (streamBuffer, 0, tokenLength));
				break;
			}
			case PaneInvoker.currentSession:
			case PaneInvoker.valuesDisposed:
			{
				content = new PDFCosNumber (TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength));
				break;
			}
			case PaneInvoker.idID:
			{
				content = new PDFCosString (TextFileStack.ToggleFile(streamBuffer, 0, tokenLength));
				break;
			}
			case PaneInvoker.messageInitialized:
			{
				content = new PDFCosBoolean (true);
				break;
			}
			case PaneInvoker.nextNames:
			{
				content = new PDFCosBoolean (false);
				break;
			}
			case PaneInvoker.sessionID:
			{
				content = new PDFCosNull ();
				break;
			}
			default:
			{
				return null;
			}
			}

			return content;
		}

		/// <summary>
		/// Reads an object header of two number tokens and a urlCache token, keeping them as n1 and
		/// n2, then reads the body. It then reads one trailing token that decides whether stream
		/// data follows. With full false, the stream bytes are not loaded.
		/// </summary>
		internal PDFCosObject ReadObject(byte[] streamBuffer, bool full = true, string lastKeyName = "")
		{
			PDFCosObject content = null;

			long n1 = 0;
			int n2 = 0;
			long streamLength = 0;

			PDFBlockStream newStream = null;

			PaneInvoker token;
			int tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

			if (tokenLength < 0) 
			{
				return null;
			}

			if (token != PaneInvoker.currentSession) 
			{
				return null;
			}

			n1 = (int)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);

			tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

			if (tokenLength < 0) 
			{
				return null;
			}

			if (token != PaneInvoker.currentSession) 
			{
				return null;
			}

			n2 = (int)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);

			tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

			if (tokenLength < 0) 
			{
				return null;
			}

			if (token != PaneInvoker.urlCache) {
				return null;
			}

			tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

			if (tokenLength < 0) 
			{
				return null;
			}

			bool dataReaded = false;

			// When lastKeyName equals the AddinList.ToggleFile(407799) text, only numeric bodies
			// are accepted.
			if (lastKeyName == AddinList.ToggleFile(407799) && token != PaneInvoker.valuesDisposed && token != PaneInvoker.currentSession) 
			{
				return null;
			}

			switch (token) 
			{
			case PaneInvoker.lastOptions:
			{
				content = ReadArray (streamBuffer, n1, n2);
				if (content == null) 
				{
					return null;
				}
				break;
			}
			case PaneInvoker.cancelInstance:
			{
				content = ReadDictionary (streamBuffer, n1, n2);
				if (content == null) 
				{
					return null;
				}
				break;
			}
			case PaneInvoker.pathCollection:
			{
				content = PDFNames.GetMatchingName (AddinList.ToggleFile(177) + AssistantEditor.RebuildDeployment.EnableForm (streamBuffer, 0, tokenLength));
				break;
			}
			case PaneInvoker.valuesDisposed:
			{
				content = new PDFCosNumber (TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength));
				break;
			}
			case PaneInvoker.idID:
			{
				byte[] data = new byte[tokenLength];
				System.Array.Copy (streamBuffer, data, tokenLength);
				// String bodies are filtered with the header numbers, and a null result becomes
				// the shared null object.
				data = m_sh.CleanVector (data, (int)n1, n2);
				if (data != null) 
				{
					content = new PDFCosString (TextFileStack.ToggleFile(data, 0, data.Length));
					(content as PDFCosString).BinaryValue = data;
				} 
				else 
				{
					content = PDFCosNull.ProcessConfig;
				}
				break;
			}
			case PaneInvoker.messageInitialized:
			{
				content = new PDFCosBoolean (true);
				break;
			}
			case PaneInvoker.nextNames:
			{
				content = new PDFCosBoolean (false);
				break;
			}
			case PaneInvoker.sessionID:
			{
				content = PDFCosNull.ProcessConfig;
				break;
			}
			// A number body is either a plain number, when followed by a nameCount or
			// variableHeader token, or half of a reference. dataReaded marks that the trailing
			// token has already been consumed.
			case PaneInvoker.currentSession:
			{
				int n3 = (int)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);
				tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

				if (tokenLength < 0) 
				{
					return null;
				}

				if (token == PaneInvoker.nameCount || token == PaneInvoker.variableHeader) 
				{
					content = new PDFCosNumber (n3);
					dataReaded = true;
				}
				else if (token == PaneInvoker.currentSession)
				{
					int n4 = (int)TextFileStack.UncheckAssembly(streamBuffer, 0, tokenLength);
					tokenLength = m_scanner.ClonePackage (streamBuffer, out token);

					if (tokenLength < 0) 
					{
						return null;
					}

					if (token == PaneInvoker.urlDisposed)
					{
						content = new PDFCosIndirectReference (n3,n4);
						break;
					}
					else
					{
						return null;
					}
				}
				else 
				{
					return null;
				}
				break;
			}
			// A variableHeader straight after the header yields the null object and counts as the
			// trailing token.
			case PaneInvoker.variableHeader:
			{
				content = PDFCosNull.ProcessConfig;
				dataReaded = true;
				break;
			}
			default:
			{
				return null;
			}
			}
			// Scans the trailing token unless the number lookahead already read it.
			if (!dataReaded)
			{
				tokenLength = m_scanner.ClonePackage (streamBuffer, out token);
				if (tokenLength < 0) 
				{
					return null;
				}
			}

			// A nameCount trailing token means raw data follows. Spaces and then a CR with an
			// optional LF are skipped directly on the source stream, and the position reached is
			// recorded as the data start.
			if (token == PaneInvoker.nameCount) 
			{
				int ch = m_sourceStream.ReadByte();
				while (ch == ' ')
				{
					int temp = m_sourceStream.ReadByte();
					ch = temp;
				}
				if (ch == '\r')
				{
					ch = m_sourceStream.Peek();
					if (ch == '\n')
					{
						ch = m_sourceStream.ReadByte();
					}
				}

				streamLength = m_sourceStream.Position;

				// The byte count comes from the dictionary through ExitDisk with -1 as the
				// default, and data is read only for a non-negative count in full mode.
				int len = (content as PDFCosDictionary).ExitDisk(AddinList.ToggleFile(407980), -1);

				if (len >= 0 && full) 
				{
					newStream = ReadStreamData (len, (int)n1, n2, m_sh, streamBuffer);
				}
			}
			else if (token == PaneInvoker.variableHeader) 
			{
				streamLength = 0;
			}
			else 
			{
				streamLength = 0;
			}

			// Dictionary bodies are converted into containers. A recorded data position makes it a
			// PDFCosStream holding the loaded data, its start position, and TestDomain set when
			// loading was skipped.
			if (content.Type == PDFCosObjectType.Dictionary) 
			{
				PDFCosDictionaryContainer cosContainer = null;

				if (streamLength > 0) 
				{
					cosContainer = (content as PDFCosDictionary).SearchReference ();
					(cosContainer as PDFCosStream).InternalStream = newStream;
					(cosContainer as PDFCosStream).InsertEmulator = streamLength;
					(cosContainer as PDFCosStream).TestDomain = !full;
				} 
				else 
				{
					cosContainer = (content as PDFCosDictionary).Attach ();
				}

				// The container remembers the header numbers it was read under.
				cosContainer.CopyOptions = n1;
				cosContainer.OriginalObjectNumber = n1;
                cosContainer.ViewEditor = n2;

				content = cosContainer;
			}

			return content;
		}

		/// <summary>
		/// Copies streamLength bytes in chunks no larger than the buffer. For a 4096-byte buffer
		/// and a length of 10000, it reads 4096, 4096 and then 1808. A short read with bytes still
		/// owed ends the loop early.
		/// </summary>
		internal PDFBlockStream ReadStreamData(int streamLength, int n1, int n2, PDFSecurityHandler sh, byte[] buffer)
		{
			int maxLength = 0;
			int realLength = 0;

			PDFBlockStream newStream = new PDFBlockStream ();

			while (true) 
			{				
				maxLength = buffer.Length < streamLength ? buffer.Length : streamLength;
				realLength = m_sourceStream.Read (buffer, 0, maxLength);
				newStream.Write (buffer, 0, realLength);
				streamLength -= realLength;
				if (streamLength > 0) 
				{
					if (maxLength != realLength) 
					{
						break;
					}
				} 
				else 
				{
					break;
				}
			}
			// The stream is rewound so the security handler processes it from the start, and a
			// non-PDFBlockStream result becomes null through the as cast.
			newStream.Position = 0;

			newStream = sh.CleanVector (newStream, n1, n2) as PDFBlockStream;

			return newStream;
		}
	}
}
