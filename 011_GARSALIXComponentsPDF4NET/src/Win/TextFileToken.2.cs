/*
 * Decodes PDF stream data through the chain of filters named in a stream dictionary.
 * JoinConnection turns the Filter and DecodeParms entries into two parallel arrays. ToggleFile
 * then runs each filter in order, so each output feeds the next one. FreePciture does the same for
 * all but the last filter, then decodes that last one into a PDFImageStream. The decoders below
 * handle run-length, hexadecimal and base-85 text, horizontal-difference and PNG row predictors,
 * Adam 7 de-interlacing, and a ConnectionSet-driven decoder shared by several entry points.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class TextFileToken
	{
		/// <summary>
		/// Fills the two caller arrays in parallel: valuesDisposed receives filter names and
		/// urlDisposed their parameter entries, so index i of one belongs to index i of the other.
		/// Entries already in the arrays stay in front, since nothing is cleared.
		/// </summary>
		internal static void JoinConnection(PDFCosStream currentSession, PDFCosArray valuesDisposed, PDFCosArray urlDisposed)
		{
			PDFCosName filterName;
			PDFCosDictionary decodeParms;

			// The Filter entry may be an array of names or a single name; a missing or differently
			// typed entry adds nothing.
			PDFCosArray filterFilterArray = currentSession[PDFNames.Filter] as PDFCosArray;
			if (filterFilterArray == null)
			{
				filterName = currentSession[PDFNames.Filter] as PDFCosName;
				if (filterName != null)
				{
					valuesDisposed.Add(filterName);
				}
			}
			else
			{
				valuesDisposed.AddRange(filterFilterArray);
			}

			// DecodeParms is handled the same way: an array is appended whole, a single dictionary
			// is added alone, anything else adds nothing.
			PDFCosArray decodeParmsArray = currentSession[PDFNames.DecodeParms] as PDFCosArray;
			if (decodeParmsArray == null)
			{
				decodeParms = currentSession[PDFNames.DecodeParms] as PDFCosDictionary;
				if (decodeParms != null)
				{
					urlDisposed.Add(decodeParms);
				}
			}
			else
			{
				urlDisposed.AddRange(decodeParmsArray);
			}
			int index;
			// One null is appended per filter so every filter index has a parameter slot even when
			// DecodeParms was missing or short; two filters and one dictionary give dictionary,
			// null, null.
			for (index = 0; index < valuesDisposed.Length; index++)
			{
				urlDisposed.Add(PDFCosNull.ProcessConfig);
			}
			index = 0;
			// Length is read again on every pass because the third branch inserts entries; the
			// inserted name matches none of the branches, so it is stepped over unchanged.
			while (index < valuesDisposed.Length)
			{
				string filter = (valuesDisposed[index] as PDFCosName).Value;
				if (filter == AddinList.ToggleFile(26228) || filter == AddinList.ToggleFile(26185))
				{
					// For this filter pair the parameter slot is replaced by the stream object
					// itself, overwriting any DecodeParms given for that filter.
					urlDisposed[index] = currentSession;
				}
				else if (filter == AddinList.ToggleFile(411019) || filter == AddinList.ToggleFile(460660))
				{
					PDFCosDictionary imageDict = urlDisposed[index] as PDFCosDictionary;
					if (imageDict != null)
					{
						// The stream's Height is copied into this filter's own parameter
						// dictionary, which ConditionDesigner later receives; without a dictionary
						// nothing is copied.
						imageDict[PDFNames.Height] = currentSession[PDFNames.Height];
					}
				}
				else if (filter == AddinList.ToggleFile(412672) || filter == AddinList.ToggleFile(460669))
				{
					PDFCosDictionary imageDict = urlDisposed[index] as PDFCosDictionary;
					if (imageDict != null)
					{
						// A parameter dictionary here moves to a new filter inserted just after
						// this one: this filter keeps a null slot and the inserted name carries
						// the dictionary, which ToggleFile hands to ClonePackage. Names [X] with
						// [D] become [X, N] with [null, D].
						urlDisposed[index] = PDFCosNull.ProcessConfig;
						valuesDisposed.Insert(index + 1, new PDFCosName(AddinList.ToggleFile(460676)));
						urlDisposed.Insert(index + 1, imageDict);
					}
				}
				index++;
			}
		}

		/// <summary>
		/// Starts from the input stream itself, and each filter consumes the previous result. Names
		/// that match no branch leave the data as it was. messageInitialized selects TestDeployment
		/// over ConnectDisk and is copied into StubCollection.HideAssistant.
		/// </summary>
		internal static PDFStream ToggleFile(PDFStream currentSession, PDFCosArray valuesDisposed, PDFCosArray urlDisposed, bool messageInitialized)
		{
			PDFStream result = currentSession;

			for (int i = 0; i < valuesDisposed.Length; i++)
			{
				string filter = valuesDisposed[i].ToString();
				// Each branch accepts either of two names produced by AddinList.ToggleFile.
				if (filter == AddinList.ToggleFile(410519) || filter == AddinList.ToggleFile(460699))
				{
					result = HideAssistant(result);
				}
				else if (filter == AddinList.ToggleFile(410490) || filter == AddinList.ToggleFile(460708))
				{
					result = ConnectAssistant(result);
				}
				else if (filter == AddinList.ToggleFile(415879) || filter == AddinList.ToggleFile(409785))
				{
					result = UncheckAssembly(result);
				}
				else if (filter == AddinList.ToggleFile(412672) || filter == AddinList.ToggleFile(460669))
				{
					if (messageInitialized)
					{
						result = TestDeployment(result);
					}
					else
					{
						result = ConnectDisk(result);
					}
				}
				else if (filter == AddinList.ToggleFile(460676))
				{
					// This filter applies only when its slot holds a dictionary; a null slot
					// passes the data through.
					PDFCosDictionary decodeParms = urlDisposed[i] as PDFCosDictionary;
					if (decodeParms != null)
					{
						result = ClonePackage(result, decodeParms);
					}
				}
				else if (filter == AddinList.ToggleFile(411019) || filter == AddinList.ToggleFile(460660))
				{
					ConditionDesigner workerLicense = new ConditionDesigner(urlDisposed[i] as PDFCosDictionary);
					result = workerLicense.SelectLine(result);
				}
				else if (filter == AddinList.ToggleFile(413432) || filter == AddinList.ToggleFile(460717))
				{
					try
					{
						GroupManager groupManager = new GroupManager(urlDisposed[i] as PDFCosDictionary);
						result = groupManager.ToggleFile(result);
					}
					catch
					{
						// A GroupManager failure empties the current result, which is the caller's
						// own input stream when this is the first filter.
						result.SetLength(0);
					}
				}
				else if (filter == AddinList.ToggleFile(26228) || filter == AddinList.ToggleFile(26185))
				{
					result = new StubCollection(urlDisposed[i] as PDFCosDictionary)
					{
						HideAssistant = messageInitialized
					}.ClearDatabase(result, false, true);
				}
				else if (filter == AddinList.ToggleFile(413484) || filter == AddinList.ToggleFile(26194))
				{
					// Errors from BookmarkToken are swallowed and the previous result is kept; the
					// width and height it fills in are discarded.
					try
					{
						int width = 0;
						int height = 0;
						BookmarkToken reader = new BookmarkToken();
						result = reader.ToggleFile(result, false, ref width, ref height);
					}
					catch
					{
					}
				}
				else if (filter == AddinList.ToggleFile(413774) || filter == AddinList.ToggleFile(460730))
				{
					// InsertPackage runs outside the try, so its exceptions reach the caller; only
					// an EnableForm failure is swallowed, which leaves the previous result.
					DeviceTree genericDecodeWorker = new DeviceTree(urlDisposed[i] as PDFCosDictionary);
					genericDecodeWorker.InsertPackage();
					try
					{
						result = genericDecodeWorker.EnableForm(result);
					}
					catch
					{
					}
				}
			}
			// With an empty filter list the rewind is skipped, so the caller's stream comes back
			// at its current position.
			if (result != null && valuesDisposed.Length > 0)
			{
				result.Position = 0;
			}
			return result;
		}

		/// <summary>
		/// Decodes every filter but the last with ToggleFile, then decodes the last one straight
		/// into a new PDFImageStream. The last entry is removed from valuesDisposed, so the
		/// caller's array shrinks by one. nextNames steers both the intermediate chain and the
		/// final decoder choice. messageInitialized only controls the early return below.
		/// </summary>
		internal static PDFImageStream FreePciture(PDFStream currentSession, PDFCosArray valuesDisposed, PDFCosArray urlDisposed, bool messageInitialized, bool nextNames, bool wrapperLength, int urlCache, ref int variableHeader, ref int sessionID)
		{
			PDFImageStream result;
			int lastFilterIndex = valuesDisposed.Length - 1;
			// With no filters this default name stays and selects the plain copy branch further
			// down.
			PDFCosName lastFilter = new PDFCosName(AddinList.ToggleFile(1607));
			PDFCosDictionary lastParms = null;

			if (lastFilterIndex >= 0)
			{
				lastFilter = valuesDisposed[lastFilterIndex] as PDFCosName;
				lastParms = urlDisposed[lastFilterIndex] as PDFCosDictionary;
				valuesDisposed.RemoveAt(lastFilterIndex);
			}
			PDFStream baseDataStream = ToggleFile(currentSession, valuesDisposed, urlDisposed, nextNames);
			string filter = lastFilter.ToString();
			// For these two filter pairs, when messageInitialized is false, the output is sized to
			// the partly decoded data and filled with it. The removed last filter is not applied
			// on this path.
			if (filter == AddinList.ToggleFile(26228) || filter == AddinList.ToggleFile(26185) || filter == AddinList.ToggleFile(413484) || filter == AddinList.ToggleFile(26194))
			{
				if (!messageInitialized)
				{
					result = new PDFImageStream((int)baseDataStream.Length, 1);
					for (int i = 0; i < result.Strips.Length; i++)
					{
						// Strips are filled in order with one Read each, so the data is laid out
						// strip after strip.
						int bytesRead = baseDataStream.Read(result.Strips[i], 0, result.Strips[i].Length);
					}
					result.Position = 0;
					return result;
				}
			}
			// create the output stream
			result = new PDFImageStream(urlCache, sessionID);

			// From here the last filter decodes from baseDataStream into the image stream created
			// above, which is sized from urlCache and sessionID; this default-name branch copies
			// the data into the strips without decoding.
			if (filter == AddinList.ToggleFile(1607))
			{
				for (int i = 0; i < result.Strips.Length; i++)
				{
					int bytesRead = baseDataStream.Read(result.Strips[i], 0, result.Strips[i].Length);
				}
			}
			else if (filter == AddinList.ToggleFile(410519) || filter == AddinList.ToggleFile(460699))
			{
				HideAssistant(baseDataStream, result);
			}
			else if (filter == AddinList.ToggleFile(410490) || filter == AddinList.ToggleFile(460708))
			{
				ConnectAssistant(baseDataStream, result);
			}
			else if (filter == AddinList.ToggleFile(415879) || filter == AddinList.ToggleFile(409785))
			{
				UncheckAssembly(baseDataStream, result);
			}
			else if (filter == AddinList.ToggleFile(412672) || filter == AddinList.ToggleFile(460669))
			{
				if (nextNames)
				{
					TestDeployment(baseDataStream,  result);
				}
				else
				{
					ConnectDisk(baseDataStream, result);
				}
			}
			else if (filter == AddinList.ToggleFile(460676))
			{
				// Without a parameter dictionary this branch writes nothing and the output stays
				// empty.
				if (lastParms != null)
				{
					ClonePackage(baseDataStream, lastParms, result);
				}
			}
			else if (filter == AddinList.ToggleFile(411019) || filter == AddinList.ToggleFile(460660))
			{
				ConditionDesigner workerLicense = new ConditionDesigner(lastParms);
				workerLicense.SelectLine(baseDataStream, result);
			}
			else if (filter == AddinList.ToggleFile(413432) || filter == AddinList.ToggleFile(460717))
			{
				try
				{
					GroupManager groupManager = new GroupManager(lastParms);
					groupManager.ToggleFile(baseDataStream, result);
				}
				catch
				{
					// On failure the partly written output is cut to zero length.
					result.SetLength(0);
				}
			}
			else if (filter == AddinList.ToggleFile(26228) || (filter == AddinList.ToggleFile(26185)))
			{
				new StubCollection(lastParms)
				{
					HideAssistant = nextNames
				}.ClearDatabase(baseDataStream, result, false, true);
			}
			else if (filter == AddinList.ToggleFile(413484) || filter == AddinList.ToggleFile(26194))
			{
				try
				{
					BookmarkToken reader = new BookmarkToken();
					// Only this decoder takes wrapperLength and updates variableHeader and
					// sessionID through their references; its exceptions are swallowed, keeping
					// whatever was written.
					reader.ToggleFile(baseDataStream, result, wrapperLength, ref variableHeader, ref sessionID);
				}
				catch
				{
				}
			}
			else if (filter == AddinList.ToggleFile(413774) || filter == AddinList.ToggleFile(460730))
			{
				DeviceTree genericDecodeWorker = new DeviceTree(lastParms);
				genericDecodeWorker.InsertPackage();
				try
				{
					genericDecodeWorker.EnableForm(baseDataStream, result);
				}
				catch
				{
				}
			}
			result.Position = 0;
			return result;
		}

		//
		// Run Length Decode filter
		//
		internal static PDFBlockStream UncheckAssembly(Stream currentSession)
		{
			// Convenience form that decodes into a fresh PDFBlockStream and returns it rewound.
			PDFBlockStream valuesDisposed = new PDFBlockStream();
			UncheckAssembly(currentSession, valuesDisposed);
			return valuesDisposed;
		}

		/// <summary>
		/// A length byte n below 128 copies the next n + 1 bytes. A byte above 128 repeats the
		/// following byte 257 - n times. A byte of 128 or the end of input stops decoding. For
		/// example, 254 followed by 65 writes 65 three times.
		/// </summary>
		internal static void UncheckAssembly(Stream currentSession, PDFStream valuesDisposed)
		{
			// 128 bytes holds the longest literal run, n = 127.
			byte[] regSet = new byte[128];
			int cpuID = 0;
			int valuesValidated = 0;

			while (true)
			{
				cpuID = currentSession.ReadByte();
				if (cpuID == 128 || cpuID == -1)
				{
					break;
				}
				if (cpuID < 128)
				{
					valuesValidated = currentSession.Read(regSet, 0, cpuID + 1);
					valuesDisposed.Write(regSet, 0, valuesValidated);
					// A short read means the input ended mid-run; the bytes that did arrive are
					// still written, then decoding stops.
					if (valuesValidated == (cpuID + 1))
					{
						continue;
					}
					else
					{
						break;
					}
				}
				else
				{
					valuesValidated = currentSession.ReadByte();
					// A repeat byte with nothing after it ends decoding without writing.
					if (valuesValidated == -1)
					{
						break;
					}
					for (int clipboardHoldingCopy = 0; clipboardHoldingCopy < (257 - cpuID); clipboardHoldingCopy++)
					{
						valuesDisposed.WriteByte((byte)valuesValidated);
					}
				}
			}
			valuesDisposed.Position = 0;
		}

		//
		// Ascii Hex Decode filter
		//

		internal static PDFBlockStream HideAssistant(Stream currentSession)
		{
			PDFBlockStream valuesDisposed = new PDFBlockStream();
			HideAssistant(currentSession, valuesDisposed);
			return valuesDisposed;
		}

		/// <summary>
		/// Each pair of accepted characters forms one byte, and the first character gives the high
		/// four bits. A character that ReferenceLoader.ToggleFile rejects goes to
		/// IconFactory.UncheckAssembly, which decides whether it is skipped or ends the data. End
		/// of input stops at once and drops an unpaired character.
		/// </summary>
		internal static void HideAssistant(Stream currentSession, PDFStream valuesDisposed)
		{
			int enableDriver = 0, updatedUser = 0;
			bool dtdSubset = false;
			while (true)
			{
				int valuesValidated = currentSession.ReadByte();
				if (valuesValidated < 0)
				{
					break;
				}
				if (ReferenceLoader.ToggleFile(valuesValidated))
				{
					if (!dtdSubset)
					{
						enableDriver = ReferenceLoader.FreePciture(valuesValidated);
						dtdSubset = true;
					}
					else
					{
						updatedUser = ReferenceLoader.FreePciture(valuesValidated);
						// Values 4 and 1 combine to (4 << 4) | 1 = 65.
						updatedUser = enableDriver << 4 | updatedUser;

						valuesDisposed.WriteByte((byte)updatedUser);
						dtdSubset = false;
					}
				}
				else if (valuesValidated == 0x3e /* eod */)
				{
					// An unpaired character before the end marker is written with zero low bits,
					// so a value of 7 alone becomes 112.
					if (dtdSubset)
					{
						updatedUser = enableDriver << 4;
						valuesDisposed.WriteByte((byte)updatedUser);
					}
					break;
				}
				else
				{
					if (!IconFactory.UncheckAssembly(valuesValidated))
					{
						break;
					}
					else
					{
						continue;
					}
				}
			}
			valuesDisposed.Position = 0;
		}

		//
		// Ascii 85 Decode filter
		//

		internal static PDFBlockStream ConnectAssistant(Stream currentSession)
		{
			PDFBlockStream markedLastUsed = new PDFBlockStream();
			ConnectAssistant(currentSession, markedLastUsed);
			return markedLastUsed;
		}

		/// <summary>
		/// Every five characters in the range 33 to 117 form a base-85 number. Each digit is the
		/// character minus 33, and the number is written as four big-endian bytes.
		/// filteringLastUsed counts the digits held in the current group, and skippingheader holds
		/// the running value.
		/// </summary>
		internal static void ConnectAssistant(Stream currentSession, PDFStream valuesDisposed)
		{
			int filteringLastUsed = 0, skippingheader = 0;
			while (true)
			{
				int sessionStatus = currentSession.ReadByte();
				if (sessionStatus < 0)
				{
					break;
				}
				if (sessionStatus >= 33 && sessionStatus <= 117)
				{
					if (filteringLastUsed == 4)
					{
						// The fifth digit can push the value past int.MaxValue. In C#'s default
						// unchecked arithmetic the int wraps, but its low 32 bits, the only bits
						// the shifts read, stay exact.
						skippingheader = skippingheader * 85 + (sessionStatus - 33);
						valuesDisposed.WriteByte((byte)((skippingheader >> 24) & 255));
						valuesDisposed.WriteByte((byte)((skippingheader >> 16) & 255));
						valuesDisposed.WriteByte((byte)((skippingheader >> 8) & 255));
						valuesDisposed.WriteByte((byte)(skippingheader & 255));
						skippingheader = 0;
						filteringLastUsed = 0;
					}
					else
					{
						skippingheader = skippingheader * 85 + (sessionStatus - 33);
						filteringLastUsed++;
					}
				}
				else if (sessionStatus == 0x7a /* z */ && filteringLastUsed == 0)
				{
					valuesDisposed.WriteByte(0);
					valuesDisposed.WriteByte(0);
					valuesDisposed.WriteByte(0);
					valuesDisposed.WriteByte(0);
				}
				else if (sessionStatus == 0x7e /* ~ */)
				{
					// The byte after '~' is read and ignored, then a partial group is flushed.
					// Holding n digits yields n - 1 bytes: the value is scaled by the missing
					// powers of 85 and the unwritten low bytes are filled with 0xFF before the top
					// bytes are taken. A single held digit yields nothing.
					sessionStatus = currentSession.ReadByte();
					switch (filteringLastUsed)
					{
						case 0: 
						case 1:
							break;
						case 2:
							skippingheader = skippingheader * 85 * 85 * 85 + 0xFFFFFF;
							valuesDisposed.WriteByte((byte)((skippingheader >> 24) & 255));
							break;
						case 3:
							skippingheader = skippingheader * 85 * 85 + 0xFFFF;
							valuesDisposed.WriteByte((byte)((skippingheader >> 24) & 255));
							valuesDisposed.WriteByte((byte)((skippingheader >> 16) & 255));
							break;
						case 4:
							skippingheader = skippingheader * 85 + 0xFF;
							valuesDisposed.WriteByte((byte)((skippingheader >> 24) & 255));
							valuesDisposed.WriteByte((byte)((skippingheader >> 16) & 255));
							valuesDisposed.WriteByte((byte)((skippingheader >> 8) & 255));
							break;
					}
					// This break leaves the read loop, so decoding always ends at '~'.
					break;
				}
				else
				{
					// Other bytes go to IconFactory.UncheckAssembly: a true result skips them,
					// while false stops decoding and discards any partial group.
					if (!IconFactory.UncheckAssembly(sessionStatus))
					{
						break;
					}
					else
					{
						continue;
					}
				}
			}
			valuesDisposed.Position = 0;
		}

		/// <summary>
		/// Feeds the input to a ConnectionSet in 4096-byte chunks, then calls ClearSymbol and
		/// SearchRegistry to finish. Any exception is swallowed, which keeps whatever was already
		/// written. The method returns how far the output grew from its starting position, but it
		/// rewinds the output to 0 rather than to that start.
		/// </summary>
		static long ClearDatabase(Stream currentSession, Stream valuesDisposed, BuilderTable urlDisposed)
		{
			long startPos = valuesDisposed.Position;
			int padding = 4096;
			byte[] buf = new byte[padding];
			ConnectionSet ccittDec = new ConnectionSet(valuesDisposed, urlDisposed, StoreResolver.sessionID);
			try
			{
				int bytesRead = currentSession.Read(buf, 0, padding);
				while (bytesRead > 0)
				{
					int bytesProcessed = ccittDec.EnableForm(buf, 0, bytesRead);
					bytesRead = currentSession.Read(buf, 0, padding);
				}
				ccittDec.ClearSymbol();
				ccittDec.SearchRegistry();
			}
			catch
			{
			}
			long endPos = valuesDisposed.Position;
			valuesDisposed.Position = 0;
			return endPos - startPos;
		}

		internal static PDFBlockStream TestDeployment(Stream currentSession)
		{
			PDFBlockStream valuesDisposed = new PDFBlockStream();
			TestDeployment(currentSession, valuesDisposed);
			return valuesDisposed;
		}

		/// <summary>
		/// Works like ClearDatabase but can stop early. When EnableForm returns a positive count,
		/// the input moves back by that many bytes so it sits just after the data the decoder used.
		/// For example, 100 returned from a 4096-byte chunk rewinds it 100 bytes. This needs a
		/// seekable input, and exceptions are not caught here.
		/// </summary>
		static void TestDeployment(Stream currentSession, PDFStream valuesDisposed)
		{
			int padding = 4096, variableHeader = 0;
			byte[] buffer = new byte[padding];
			// This uses the same BuilderTable.valuesDisposed table that ConnectDisk passes to
			// ClearDatabase.
			ConnectionSet ccittDec = new ConnectionSet(valuesDisposed, BuilderTable.valuesDisposed, StoreResolver.sessionID);
			int bytesRead = currentSession.Read(buffer, 0, padding);
			while (bytesRead > 0)
			{
				variableHeader = ccittDec.EnableForm(buffer, 0, bytesRead);
				if (variableHeader > 0)
				{
					currentSession.Position = currentSession.Position - variableHeader;
					break;
				}
				bytesRead = currentSession.Read(buffer, 0, padding);
			}

			ccittDec.ClearSymbol();
			ccittDec.SearchRegistry();
			valuesDisposed.Position = 0;
		}

		internal static PDFBlockStream ConnectDisk(Stream currentSession)
		{
			PDFBlockStream valuesDisposed = new PDFBlockStream();
			ClearDatabase(currentSession, valuesDisposed, BuilderTable.valuesDisposed);
			return valuesDisposed;
		}

		internal static void ConnectDisk(Stream currentSession, PDFStream valuesDisposed)
		{
			ClearDatabase(currentSession, valuesDisposed, BuilderTable.valuesDisposed);
		}

		internal static PDFBlockStream NavigateProject(Stream currentSession)
		{
			// Rewinds the input to 0 so the whole stream is decoded whatever its position, and
			// passes BuilderTable.currentSession instead of the table the other entry points use.
			currentSession.Position = 0;
			PDFBlockStream valuesDisposed = new PDFBlockStream();
			long bytesProcessed = ClearDatabase(currentSession, valuesDisposed, BuilderTable.currentSession);
			return valuesDisposed;
		}

		internal static long NavigateProject(Stream currentSession, Stream valuesDisposed)
		{
			// Same as above, but it writes into the caller's stream and returns the byte count
			// from ClearDatabase.
			currentSession.Position = 0;
			return ClearDatabase(currentSession, valuesDisposed, BuilderTable.currentSession);
		}

		internal static PDFStream ClonePackage(Stream currentSession, PDFCosDictionary valuesDisposed)
		{
			PDFBlockStream result = new PDFBlockStream();
			ClonePackage(currentSession, valuesDisposed, result);
			return result;
		}

		internal static void ClonePackage(Stream currentSession, PDFCosDictionary valuesDisposed, PDFStream urlDisposed)
		{
			// Reads four integers from the dictionary with defaults 0, 8, 1 and 1, used as
			// predictor, bits per component, colors and columns. Predictor values not listed below
			// write nothing, and the output is rewound at the end.
			int predictor = valuesDisposed.ExitDisk(AddinList.ToggleFile(414865), 0);
			int bits = valuesDisposed.ExitDisk(AddinList.ToggleFile(74673), 8);
			int colors = valuesDisposed.ExitDisk(AddinList.ToggleFile(411243), 1);
			int columns = valuesDisposed.ExitDisk(AddinList.ToggleFile(411448), 1);
			// The bound keeps bits * colors * columns + 7 within int, so the row size cannot
			// overflow, and any zero or negative value marks the layout invalid. Bits 8, colors 3
			// and columns 100 give 300 bytes per row and 3 per pixel; bits 1, colors 1 and columns
			// 10 give 2 and 1.
			bool layoutValid = bits > 0 && colors > 0 && columns > 0 &&
				columns <= (int.MaxValue - 7L) / ((long)bits * colors);
			int bytesPerRowIn = layoutValid ? (int)((((long)bits * colors * columns) + 7) / 8) : 0;
			int bytesPerPixel = layoutValid ? (int)((((long)bits * colors) + 7) / 8) : 0;

			switch (predictor)
			{
				// Predictor 0 requires the input to be a PDFBlockStream, which WriteTo copies
				// whole; any other stream type makes the cast yield null.
				case 0:
					//
					// No prediction
					(currentSession as PDFBlockStream).WriteTo(urlDisposed);
					break;
				case 1:
					// Predictor 1 copies the input unchanged in 64 KB chunks.
					byte[] pixels = new byte[65536];
					while (true)
					{
						int count = currentSession.Read(pixels, 0, pixels.Length);
						if (count <= 0)
							break;
						urlDisposed.Write(pixels, 0, count);
					}
					break;
				case 2:
					// With an invalid layout, predictors 2 and 10 to 15 write nothing and the
					// output stays empty.
					if (layoutValid)
					{
						InsertPackage(currentSession, bytesPerRowIn, columns, colors, bits, urlDisposed);
					}
					break;
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					//
					// Actual prediction defined in PNG. We have to do predictions.
					if (layoutValid)
					{
						EnableForm(currentSession, bytesPerRowIn, bytesPerPixel, urlDisposed);
					}
					break;
			}
			urlDisposed.Position = 0;
		}

		/// <summary>
		/// Undoes horizontal differencing: each component is added, modulo 2^bits, to the same
		/// color's value in the pixel to its left. Only whole rows are decoded, so a short final
		/// read ends the loop and drops those bytes. At bit depths other than 1, 2, 4 and 8 every
		/// sample reads as 0.
		/// </summary>
		private static void InsertPackage(Stream currentSession, int bytesPerRow, int columns, int colors, int bits, PDFStream wrapperLength)
		{
			byte[] currentRow = new byte[bytesPerRow];
			byte[] outputRow = new byte[bytesPerRow];

			// The array has at least 16 slots, and only the first colors entries are used.
			int[] accumulator = new int[Math.Max(colors, 16)];
			for (int i = 0; i < colors; i++)
			{
				accumulator[i] = 0;
			}

			while (currentSession.Read(currentRow, 0, currentRow.Length) >= currentRow.Length)
			{
				for (int row = 0; row < columns; row++)
				{
					for (int color = 0; color < colors; color++)
					{
						int item = 0, component = row * colors + color;
						switch (bits)
						{
							case 1:
								// Samples are packed from the high bits down; at 4 bits, component
								// 3 sits in byte 1 at shift 0, the low four bits.
								item = (currentRow[component >> 3] >> (7 - (component & 7))) & 1;
								break;
							case 2:
								item = (currentRow[component >> 2] >> ((3 - (component & 3)) << 1)) & 3;
								break;
							case 4:
								item = (currentRow[component >> 1] >> ((1 - (component & 1)) << 2)) & 15;
								break;
							case 8:
								item = currentRow[component];
								break;
						}
						// At 4 bits, 15 + 1 wraps to 0; at 8 bits, differences 10, 1, 1 decode to
						// 10, 11, 12.
						int newValue = (item + accumulator[color]) % (1 << bits);
						switch (bits)
						{
							case 1:
								outputRow[component >> 3] |= (byte)(newValue << (7 - (component & 7)));
								break;
							case 2:
								outputRow[component >> 2] |= (byte)(newValue << ((3 - (component & 3)) << 1));
								break;
							case 4:
								outputRow[component >> 1] |= (byte)(newValue << ((1 - (component & 1)) << 2));
								break;
							case 8:
								outputRow[component] = (byte)newValue;
								break;
						}

						accumulator[color] = newValue;
					}
				}

				wrapperLength.Write(outputRow, 0, outputRow.Length);
				// Packed depths build output bytes with OR, so the row must be zeroed before the
				// next one. The accumulator reset makes each row start from zero at its left edge.
				System.Array.Clear(outputRow, 0, outputRow.Length);
				System.Array.Clear(accumulator, 0, accumulator.Length);
			}
		}

		/// <summary>
		/// Each row is one filter-type byte followed by bytesPerRow bytes, and filterResult holds
		/// the previous decoded row, all zeros before the first. The input is rewound to 0 first,
		/// so it must be seekable. A type outside 0 to 4, including -1 at end of input, stops
		/// without writing that row; a short row is still written, then decoding ends.
		/// </summary>
		private static void EnableForm(Stream currentSession, int bytesPerRow, int bytesPerPixel, PDFStream messageInitialized)
		{
			byte[] currentRow = new byte[bytesPerRow];
			byte[] valuesValidated = new byte[bytesPerRow];
			byte[] filterResult = new byte[bytesPerRow];
			currentSession.Position = 0;
			int channelInfo = 0;
			bool varcolsEntryNumber = true;
			while (varcolsEntryNumber)
			{
				channelInfo = currentSession.ReadByte();
				int numRead = currentSession.Read(currentRow, 0, bytesPerRow);
				switch (channelInfo)
				{
					case 0:
						System.Buffer.BlockCopy(currentRow, 0, valuesValidated, 0, bytesPerRow);
						System.Buffer.BlockCopy(valuesValidated, 0, filterResult, 0, bytesPerRow);
						break;
					case 1:
						for (int i = 0; i < bytesPerPixel; i++)
						{
							valuesValidated[i] = currentRow[i];
						}
						for (int i = bytesPerPixel; i < bytesPerRow; i++)
						{
							// Each byte adds the decoded byte one pixel to its left with byte
							// wrap; bytes in the first pixel have no left neighbour and are
							// copied.
							valuesValidated[i] = (byte)(currentRow[i] + valuesValidated[i- bytesPerPixel]);
						}
						System.Array.Copy(valuesValidated, filterResult, bytesPerRow);
						break;
					case 2:
						for (int i = 0; i < bytesPerRow; i++)
						{
							// Each byte adds the decoded byte directly above it in the previous
							// row.
							valuesValidated[i] = (byte)(currentRow[i] + filterResult[i]);
						}
						System.Array.Copy(valuesValidated, filterResult, bytesPerRow);
						break;
					case 3:
						for (int i = 0; i < bytesPerPixel; i++)
						{
							valuesValidated[i] = (byte)(currentRow[i] + (filterResult[i] / 2));
						}
						for (int i = bytesPerPixel; i < bytesPerRow; i++)
						{
							// Each byte adds the floor of (left + above) / 2; raw 10 with left 100
							// and above 50 gives 85.
							valuesValidated[i] = (byte)(currentRow[i] + ((valuesValidated[i - bytesPerPixel] + filterResult[i]) / 2));
						}
						System.Array.Copy(valuesValidated, filterResult, bytesPerRow);
						break;
					case 4:
						for (int i = 0; i < bytesPerPixel; i++)
						{
							// With left and upper-left taken as 0 the predictor always returns the
							// byte above: for above b, p = b and pb = 0, and b = 0 returns a,
							// which is also 0.
							valuesValidated[i] = (byte)(currentRow[i] + PaethPredictor(0, filterResult[i], 0));
						}
						for (int i = bytesPerPixel; i < bytesPerRow; i++)
						{
							valuesValidated[i] = (byte)(currentRow[i] + (byte)PaethPredictor(valuesValidated[i - bytesPerPixel], filterResult[i], filterResult[i - bytesPerPixel]));
						}
						System.Array.Copy(valuesValidated, filterResult, bytesPerRow);
						break;
					default:
						varcolsEntryNumber = false;
						break;
				}
				if (varcolsEntryNumber)
				{
					messageInitialized.Write(valuesValidated, 0, bytesPerRow);
				}
				if (numRead < bytesPerRow)
				{
					varcolsEntryNumber = false;
				}
			}
		}

		//
		// Adam 7 de-interlacing
		//
		internal static PDFBlockStream ClearSymbol(Stream currentSession, int width, int height, int bytesPerPixel, PDFBlockStream nextNames)
		{
			// Runs in two phases. First, each pass's rows are unfiltered with the same row filters
			// as EnableForm into a temporary stream; new buffers per pass give each pass a zeroed
			// previous line. Then every pixel is scattered into nextNames at its place in the full
			// image. nextNames is returned positioned after the last pixel written, not rewound.
			int[] passWidth = new int[7];
			int[] passHeight = new int[7];
			passWidth[0] = (width + 7) / 8;
			passHeight[0] = (height + 7) / 8;
			passWidth[1] = (width + 3) / 8;
			passHeight[1] = (height + 7) / 8;
			passWidth[2] = (width + 3) / 4;
			passHeight[2] = (height + 3) / 8;
			passWidth[3] = (width + 1) / 4;
			passHeight[3] = (height + 3) / 4;
			// Pass sizes follow the interlace grid. For width 10 and height 10, pass 0 has (17/8)
			// = 2 columns (x = 0, 8) and 2 rows, and pass 1 has (13/8) = 1 column (x = 4).
			passWidth[4] = (width + 1) / 2;
			passHeight[4] = (height + 1) / 4;
			passWidth[5] = width / 2;
			passHeight[5] = (height + 1) / 2;
			passWidth[6] = width;
			passHeight[6] = height / 2;

			PDFBlockStream memoryStream = new PDFBlockStream();

			for (int i = 0; i < 7; i++)
			{
				int stride = passWidth[i] * bytesPerPixel;
				byte[] valCurrentRowBuffer = new byte[stride];
				byte[] valCurrentLine = new byte[stride];
				byte[] valPreviousLine = new byte[stride];
				int passLine;
				int filter = 0;
				// Passes of zero width read no filter bytes at all, which matches the scatter
				// phase, where reading for that pass never happens.
				for (passLine = 0; passWidth[i] > 0 && passLine < passHeight[i]; passLine++)
				{
					filter = currentSession.ReadByte();
					int bytesRead = currentSession.Read(valCurrentRowBuffer, 0, stride);
					// An unknown filter type leaves valCurrentLine holding the previous decoded
					// line, and that line is still written.
					switch (filter)
					{
						case 0:
							System.Buffer.BlockCopy(valCurrentRowBuffer, 0, valCurrentLine, 0, stride);
							System.Buffer.BlockCopy(valCurrentLine, 0, valPreviousLine, 0, stride);
							break;
						case 1:
							for (int j = 0; j < bytesPerPixel; j++)
							{
								valCurrentLine[j] = valCurrentRowBuffer[j];
							}
							for (int j = bytesPerPixel; j < stride; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + valCurrentLine[j - bytesPerPixel]);
							}
							System.Array.Copy(valCurrentLine, valPreviousLine, stride);
							break;
						case 2:
							for (int j = 0; j < stride; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + valPreviousLine[j]);
							}
							System.Array.Copy(valCurrentLine, valPreviousLine, stride);
							break;
						case 3:
							for (int j = 0; j < bytesPerPixel; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + (valPreviousLine[j] / 2));
							}
							for (int j = bytesPerPixel; j < stride; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + ((valCurrentLine[j - bytesPerPixel] + valPreviousLine[j]) / 2));
							}
							System.Array.Copy(valCurrentLine, valPreviousLine, stride);
							break;
						case 4:
							for (int j = 0; j < bytesPerPixel; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + PaethPredictor(0, valPreviousLine[j], 0));
							}
							for (int j = bytesPerPixel; j < stride; j++)
							{
								valCurrentLine[j] = (byte)(valCurrentRowBuffer[j] + (byte)PaethPredictor(valCurrentLine[j - bytesPerPixel], valPreviousLine[j], valPreviousLine[j - bytesPerPixel]));
							}
							System.Array.Copy(valCurrentLine, valPreviousLine, stride);
							break;
					}
					memoryStream.Write(valCurrentLine, 0, stride);
				}
			}
			memoryStream.Position = 0;

			// The output is sized to the full image before pixels are written at computed
			// positions.
			nextNames.SetLength(width * height * bytesPerPixel);

			byte[] valuesValidated = new byte[bytesPerPixel];
			int setToken = 0;
			int handle = -1;

			for (int pass = 0; pass < 7; pass++)
			{
				for (int rowCount = 0; rowCount < passHeight[pass]; rowCount++)
				{
					for (int columnCount = 0; columnCount < passWidth[pass]; columnCount++)
					{
						int bytesRead = memoryStream.Read(valuesValidated, 0, valuesValidated.Length);
						// Pass 3 puts column c, row r at x = 4c + 2, y = 4r; for c = 1, r = 2 that
						// is (6, 8), written at (8 * width + 6) * bytesPerPixel.
						switch (pass)
						{
							case 0:
								setToken = 8 * columnCount;
								handle = 8 * rowCount;
								break;
							case 1:
								setToken = 8 * columnCount + 4;
								handle = 8 * rowCount;
								break;
							case 2:
								setToken = 4 * columnCount;
								handle = 8 * rowCount + 4;
								break;
							case 3:
								setToken = 4 * columnCount + 2;
								handle = 4 * rowCount;
								break;
							case 4:
								setToken = 2 * columnCount;
								handle = 4 * rowCount + 2;
								break;
							case 5:
								setToken = 2 * columnCount + 1;
								handle = 2 * rowCount;
								break;
							case 6:
								setToken = columnCount;
								handle = 2 * rowCount + 1;
								break;
						}
						nextNames.Position = (handle * width + setToken) * bytesPerPixel;
						nextNames.Write(valuesValidated, 0, valuesValidated.Length);
					}
				}
			}
			return nextNames;
		}

		/// <summary>
		/// Returns whichever of left, above and upper-left lies closest to left + above -
		/// upper-left, preferring left and then above on ties. For a = 10, b = 20, c = 15, p = 15
		/// and the distances are 5, 5 and 0, so c is returned.
		/// </summary>
		static int PaethPredictor(int a, int b, int c)
		{
			//
			// a = left, b = above, c = upper left
			int p = a + b - c;        // initial estimate
			int pa = p - a;           // distances to a, b, c
			int pb = p - b;
			int pc = p - c;

			int pr = pa < 0 ? -pa : pa;
			int pbr = pb < 0 ? -pb : pb;
			int pcr = pc < 0 ? -pc : pc;

			if (pr <= pbr && pr <= pcr)
			{
				return a;
			}
			else if (pbr <= pcr)
			{
				return b;
			}
			else
			{
				return c;
			}
		}
	}
}
