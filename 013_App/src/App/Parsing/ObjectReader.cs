using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;
using App.Rendering;
using App.PdfUtilities;
using App.Primitives;
using App.Forms;
using PdfEncryption;

namespace App.Parsing
{
	/// <summary>
	/// Reads PDF objects token by token from one stream. When a security handler is set, strings
	/// and stream data are decrypted using the enclosing object's id and generation.
	/// </summary>
	internal class ObjectReader
	{
		private Stream stream;

		private PdfCharacterHelper lexer;

		private StandardSecurityHandler securityHandler;

		internal Stream Stream
		{
			get
			{
				return this.stream;
			}
		}

		internal PdfCharacterHelper Lexer
		{
			get
			{
				return this.lexer;
			}
		}

		internal StandardSecurityHandler SecurityHandler
		{
			get
			{
				return this.securityHandler;
			}
			set
			{
				this.securityHandler = value;
			}
		}

		internal ObjectReader(Stream source)
		{
			this.stream = source;
			this.lexer = new PdfCharacterHelper(source);
			// A null handler means string and stream bytes are used exactly as read.
			this.securityHandler = null;
		}

		/// <summary>
		/// Parses array elements until a ArrayEnd token. Returns null on end of input, on an
		/// unexpected token, or when a nested parse fails. The same buffer is reused for every
		/// token, so token bytes are only valid until the next read.
		/// </summary>
		internal PDFArray ParseArray(byte[] buffer, long objectId, int generation)
		{
			// Up to two Integer values are held back because they may turn out to be the id and
			// generation of a reference. pending counts how many are held.
			int first = 0;
			int second = 0;
			int pending = 0;
			PDFArray result = new PDFArray();
			int length;
			PdfTokenType tokenType;
			while ((length = this.lexer.ReadToken(buffer, out tokenType)) >= 0)
			{
				// Any token other than Integer or Reference shows that the held values were plain
				// numbers. They are flushed in order before that token is handled, including the
				// closing ArrayEnd.
				if (tokenType != PdfTokenType.Integer && tokenType != PdfTokenType.Reference)
				{
					if (pending > 0)
					{
						result.Add(new PDFNumber(first));
					}
					if (pending > 1)
					{
						result.Add(new PDFNumber(second));
					}
					pending = 0;
				}
				// A third Integer in a row means the oldest held value cannot start a reference,
				// so it is emitted and the window shifts. For example, "1 2 3 R" yields the number
				// 1, then a reference with values 2 and 3.
				if (tokenType == PdfTokenType.Integer && pending == 2)
				{
					result.Add(new PDFNumber(first));
					first = second;
					pending--;
				}
				switch (tokenType)
				{
				case PdfTokenType.Integer:
					if (pending == 0)
					{
						first = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
					}
					if (pending == 1)
					{
						second = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
					}
					pending++;
					break;
				case PdfTokenType.Real:
					result.Add(new PDFNumber(global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length)));
					break;
				case PdfTokenType.Reference:
					// Reference is only accepted directly after two held values.
					if (pending != 2)
					{
						return null;
					}
					result.Add(new PDFIndirectReference(first, second));
					pending = 0;
					break;
				case PdfTokenType.True:
					result.Add(new PDFBoolean(true));
					break;
				case PdfTokenType.False:
					result.Add(new PDFBoolean(false));
					break;
				case PdfTokenType.Null:
					result.Add(PDFNull.Null);
					break;
				case PdfTokenType.DictionaryStart:
				{
					PDFDictionary dictionary = this.ParseDictionary(buffer, objectId, generation);
					if (dictionary == null)
					{
						return null;
					}
					result.Add(dictionary);
					break;
				}
				case PdfTokenType.ArrayStart:
				{
					PDFArray nested = this.ParseArray(buffer, objectId, generation);
					if (nested == null)
					{
						return null;
					}
					result.Add(nested);
					break;
				}
				case PdfTokenType.ArrayEnd:
					return result;
				case PdfTokenType.Name:
					result.Add(new PDFName("/" + PdfBytesConverter.DecodeBytes(buffer, 0, length)));
					break;
				case PdfTokenType.String:
				{
					byte[] data = new byte[length];
					Array.Copy(buffer, data, length);
					if (this.securityHandler != null)
					{
						// The key uses objectId truncated to int.
						data = this.securityHandler.Decrypt(data, (int)objectId, generation);
					}
					// If decryption gives null, an empty string is stored instead of failing the
					// whole array.
					if (data == null)
					{
						data = new byte[0];
					}
					PDFString pDFString = new PDFString(global::PdfUtilities.PdfStringUtilities.DecodeText(data));
					pDFString.BinaryValue = data;
					result.Add(pDFString);
					break;
				}
				default:
					return null;
				}
			}
			// Input ended before the closing token.
			return null;
		}

		internal PDFDictionary ParseDictionary(byte[] buffer, long objectId, int generation)
		{
			return new PDFDictionary(this.ParseDictionaryEntries(buffer, objectId, generation));
		}

		/// <summary>
		/// Reads key/value pairs until DictionaryEnd. On an unexpected token it returns the entries
		/// gathered so far. It returns null only when input ends inside an entry or a nested parse
		/// fails. Keys get a leading "/", and a repeated key keeps its last value.
		/// </summary>
		internal Dictionary<string, PDFObject> ParseDictionaryEntries(byte[] buffer, long objectId, int generation)
		{
			Dictionary<string, PDFObject> dictionary = new Dictionary<string, PDFObject>();
			int length;
			PdfTokenType tokenType;
			while ((length = this.lexer.ReadToken(buffer, out tokenType)) >= 0)
			{
				// reprocess lets a token read ahead during the reference check be handled as the
				// next key without reading it again.
				bool reprocess = true;
				while (reprocess)
				{
					reprocess = false;
					if (tokenType == PdfTokenType.DictionaryEnd)
					{
						return dictionary;
					}
					// A Keyword token spelled "ID" ends the entries. This is the operator that
					// starts inline image data.
					if (tokenType == PdfTokenType.Keyword && length == 2 && buffer[0] == 73 && buffer[1] == 68)
					{
						return dictionary;
					}
					if (tokenType != PdfTokenType.Name)
					{
						return dictionary;
					}
					string text = Encoding.ASCII.GetString(buffer, 0, length);
					length = this.lexer.ReadToken(buffer, out tokenType);
					if (length < 0)
					{
						return null;
					}
					PDFObject pDFObject;
					switch (tokenType)
					{
					case PdfTokenType.Integer:
					{
						// A Integer value may start an "n g R" reference, so up to two more tokens
						// are read ahead.
						long number = (long)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
						length = this.lexer.ReadToken(buffer, out tokenType);
						if (length < 0)
						{
							return null;
						}
						if (tokenType == PdfTokenType.Integer)
						{
							long referenceGeneration = (long)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
							length = this.lexer.ReadToken(buffer, out tokenType);
							if (length < 0)
							{
								return null;
							}
							// Two numbers that are not followed by Reference end parsing, and this
							// key is dropped.
							if (tokenType != PdfTokenType.Reference)
							{
								return dictionary;
							}
							pDFObject = new PDFIndirectReference((int)number, (int)referenceGeneration);
							break;
						}
						bool isInlineImageData = tokenType == PdfTokenType.Keyword && length == 2 && buffer[0] == 73 && buffer[1] == 68;
						// After a lone number, only a key, the closing token or "ID" may follow.
						// The loop re-examines that token as the next key or terminator.
						if (tokenType != PdfTokenType.DictionaryEnd && tokenType != PdfTokenType.Name && !isInlineImageData)
						{
							return dictionary;
						}
						dictionary["/" + text] = new PDFNumber(number);
						reprocess = true;
						continue;
					}
					case PdfTokenType.Real:
						pDFObject = new PDFNumber(global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length));
						break;
					case PdfTokenType.True:
						pDFObject = new PDFBoolean(true);
						break;
					case PdfTokenType.False:
						pDFObject = new PDFBoolean(false);
						break;
					case PdfTokenType.Null:
						pDFObject = PDFNull.Null;
						break;
					case PdfTokenType.DictionaryStart:
						pDFObject = this.ParseDictionary(buffer, objectId, generation);
						if (pDFObject == null)
						{
							return null;
						}
						break;
					case PdfTokenType.ArrayStart:
						pDFObject = this.ParseArray(buffer, objectId, generation);
						if (pDFObject == null)
						{
							return null;
						}
						break;
					case PdfTokenType.Name:
						pDFObject = new PDFName("/" + Encoding.ASCII.GetString(buffer, 0, length));
						break;
					case PdfTokenType.String:
					{
						byte[] data = new byte[length];
						Array.Copy(buffer, data, length);
						if (this.securityHandler != null)
						{
							data = this.securityHandler.Decrypt(data, (int)objectId, generation);
						}
						// A null decryption result gives an empty PDFString here.
						// ParseIndirectObject stores PDFNull in the same case.
						if (data != null)
						{
							pDFObject = new PDFString(global::PdfUtilities.PdfStringUtilities.DecodeText(data));
							(pDFObject as PDFString).BinaryValue = data;
						}
						else
						{
							pDFObject = new PDFString();
						}
						break;
					}
					default:
						return dictionary;
					}
					if (text != null)
					{
						dictionary["/" + text] = pDFObject;
					}
				}
			}
			// Input ended inside the dictionary.
			return null;
		}

		/// <summary>
		/// Parses one direct object. Nested parts use objectId 0 and generation 0, and strings read
		/// here are not decrypted. Dictionaries are returned wrapped in a PDFCosObject.
		/// </summary>
		internal PDFObject ParseObject(byte[] buffer, int generation)
		{
			PdfTokenType tokenType;
			int length = this.lexer.ReadToken(buffer, out tokenType);
			if (length < 0)
			{
				return null;
			}
			switch (tokenType)
			{
			// Both number token types become a PDFNumber. No reference look-ahead is done here.
			case PdfTokenType.Integer:
			case PdfTokenType.Real:
				return new PDFNumber(global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length));
			case PdfTokenType.True:
				return new PDFBoolean(true);
			case PdfTokenType.False:
				return new PDFBoolean(false);
			case PdfTokenType.Null:
				return new PDFNull();
			case PdfTokenType.DictionaryStart:
			{
				Dictionary<string, PDFObject> dictionary = this.ParseDictionaryEntries(buffer, 0L, 0);
				if (dictionary == null)
				{
					return null;
				}
				return new PDFCosObject(new PDFDictionary(dictionary));
			}
			case PdfTokenType.ArrayStart:
				return this.ParseArray(buffer, 0L, 0);
			case PdfTokenType.Name:
				return new PDFName("/" + Encoding.ASCII.GetString(buffer, 0, length));
			case PdfTokenType.String:
				return new PDFString(global::PdfUtilities.PdfStringUtilities.DecodeText(buffer, 0, length));
			default:
				return null;
			}
		}

		/// <summary>
		/// Expects "id generation Obj" followed by one object, and returns null for any other
		/// shape. An expectedType of "number" rejects non-numeric values early.
		/// </summary>
		internal PDFObject ParseIndirectObject(byte[] buffer, bool readStreamData = true, string expectedType = "")
		{
			PDFObject pDFObject = null;
			long objectId = 0L;
			int generation = 0;
			long position = 0L;
			MemoryStream streamData = null;
			PdfTokenType tokenType;
			int length = this.lexer.ReadToken(buffer, out tokenType);
			if (length < 0)
			{
				return null;
			}
			if (tokenType != PdfTokenType.Integer)
			{
				return null;
			}
			// The value is truncated to int before widening, so ids outside int range wrap.
			objectId = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
			length = this.lexer.ReadToken(buffer, out tokenType);
			if (length < 0)
			{
				return null;
			}
			if (tokenType != PdfTokenType.Integer)
			{
				return null;
			}
			generation = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
			length = this.lexer.ReadToken(buffer, out tokenType);
			if (length < 0)
			{
				return null;
			}
			if (tokenType != PdfTokenType.Obj)
			{
				return null;
			}
			length = this.lexer.ReadToken(buffer, out tokenType);
			if (length < 0)
			{
				return null;
			}
			bool tokenPending = false;
			if (expectedType == "number" && tokenType != PdfTokenType.Real && tokenType != PdfTokenType.Integer)
			{
				return null;
			}
			switch (tokenType)
			{
			case PdfTokenType.Integer:
			{
				int number = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
				length = this.lexer.ReadToken(buffer, out tokenType);
				if (length < 0)
				{
					return null;
				}
				// A number followed directly by Stream or EndObj is the whole object.
				// tokenPending keeps the token already read so it is not read twice.
				if (tokenType == PdfTokenType.Stream || tokenType == PdfTokenType.EndObj)
				{
					pDFObject = new PDFNumber(number);
					tokenPending = true;
					break;
				}
				if (tokenType != PdfTokenType.Integer)
				{
					return null;
				}
				int referenceGeneration = (int)global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length);
				length = this.lexer.ReadToken(buffer, out tokenType);
				if (length < 0)
				{
					return null;
				}
				if (tokenType != PdfTokenType.Reference)
				{
					return null;
				}
				pDFObject = new PDFIndirectReference(number, referenceGeneration);
				break;
			}
			case PdfTokenType.Real:
				pDFObject = new PDFNumber(global::PdfUtilities.PdfStringUtilities.ParseNumber(buffer, 0, length));
				break;
			case PdfTokenType.True:
				pDFObject = new PDFBoolean(true);
				break;
			case PdfTokenType.False:
				pDFObject = new PDFBoolean(false);
				break;
			// No value before EndObj: null is stored and the token is kept for the check below.
			case PdfTokenType.EndObj:
				pDFObject = PDFNull.Null;
				tokenPending = true;
				break;
			case PdfTokenType.Null:
				pDFObject = PDFNull.Null;
				break;
			case PdfTokenType.DictionaryStart:
				pDFObject = this.ParseDictionary(buffer, objectId, generation);
				if (pDFObject == null)
				{
					return null;
				}
				break;
			case PdfTokenType.ArrayStart:
				pDFObject = this.ParseArray(buffer, objectId, generation);
				if (pDFObject == null)
				{
					return null;
				}
				break;
			case PdfTokenType.Name:
				pDFObject = new PDFName("/" + Encoding.ASCII.GetString(buffer, 0, length));
				break;
			case PdfTokenType.String:
			{
				byte[] data = new byte[length];
				Array.Copy(buffer, data, length);
				if (this.securityHandler != null)
				{
					data = this.securityHandler.Decrypt(data, (int)objectId, generation);
				}
				if (data != null)
				{
					pDFObject = new PDFString(global::PdfUtilities.PdfStringUtilities.DecodeText(data));
					(pDFObject as PDFString).BinaryValue = data;
				}
				else
				{
					pDFObject = PDFNull.Null;
				}
				break;
			}
			default:
				return null;
			}
			if (!tokenPending)
			{
				length = this.lexer.ReadToken(buffer, out tokenType);
				if (length < 0)
				{
					return null;
				}
			}
			// Skips spaces and the line end after the keyword. CR LF and LF are consumed; after a
			// lone CR the next byte is put back.
			if (tokenType == PdfTokenType.Stream)
			{
				// Only a dictionary can come before stream data.
				if (!(pDFObject is PDFDictionary))
				{
					return null;
				}
				int next = this.stream.ReadByte();
				while (next == 32)
				{
					next = this.stream.ReadByte();
				}
				if (next == 13)
				{
					next = this.stream.ReadByte();
					if (next != 10)
					{
						this.stream.Position -= 1L;
					}
				}
				// Offset of the first data byte. Zero means no stream data, which the check below
				// relies on.
				position = this.stream.Position;
				int streamLength = (pDFObject as PDFDictionary).GetInt("/Length", -1);
				// A negative /Length means the data is not read, but the offset is still recorded.
				if (streamLength >= 0 && readStreamData)
				{
					streamData = this.ReadStreamData(streamLength, (int)objectId, generation, this.securityHandler, buffer);
				}
			}
			if (pDFObject is PDFDictionary)
			{
				PDFCosObject pDFCosObject = new PDFCosObject(pDFObject as PDFDictionary);
				// StreamSourceOffset is set even when readStreamData is false; InternalStream then
				// stays null.
				if (position > 0L)
				{
					pDFCosObject.StreamSourceOffset = position;
					pDFCosObject.InternalStream = streamData;
				}
				pDFCosObject.SourceObjectId = objectId;
				pDFCosObject.SourceSeqNo = generation;
				pDFObject = pDFCosObject;
			}
			return pDFObject;
		}

		/// <summary>
		/// Reads up to length bytes in chunks the size of buffer and stops at the first short read,
		/// so the result can be shorter than length. If decryption gives null, the raw bytes are
		/// returned. The returned stream is positioned at 0.
		/// </summary>
		internal MemoryStream ReadStreamData(int length, int objectId, int generation, StandardSecurityHandler handler, byte[] buffer)
		{
			int requested = 0;
			int read = 0;
			MemoryStream memoryStream = new MemoryStream();
			while (length > 0)
			{
				requested = buffer.Length;
				if (length < requested)
				{
					requested = length;
				}
				read = this.stream.Read(buffer, 0, requested);
				memoryStream.Write(buffer, 0, read);
				length -= read;
				if (length <= 0)
				{
					break;
				}
				// A short read is treated as the end of the available data.
				if (requested != read)
				{
					break;
				}
			}
			memoryStream.Position = 0L;
			byte[] data = memoryStream.ToArray();
			if (handler != null)
			{
				data = handler.Decrypt(data, objectId, generation);
			}
			if (data != null)
			{
				memoryStream = new MemoryStream(data);
			}
			return memoryStream;
		}
	}
}
