/*
 * Static methods that undo a chain of stream encodings listed in a PDF stream dictionary.
 * DisconnectAssistant turns the dictionary's filter and decode-parameter entries into two parallel
 * arrays. Along the way it patches some parameters and splits one filter's parameters off into a
 * separate step that AttachSymbol later handles. RemoveWindow walks those arrays in order, feeding
 * each step's output into the next. UnregisterSolution does the same for all but the last step,
 * which it decodes straight into a PDFImageStream. The byte-level decoders here cover run-length,
 * paired 4-bit values, base-85, row predictors and seven-pass pixel reordering, and most rewind
 * their output before returning.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{

	/// <summary>
	/// Holds no fields, so its static methods share data only through the streams and arrays passed
	/// to them.
	/// </summary>
	internal class PathStream
	{
		public PathStream() { }

		/// <summary>
		/// Fills messageLength with filter names and versionEnabled with one parameter slot per
		/// filter, read from the stream dictionary cancelCache. It then adjusts slots for some
		/// filter names. The two arrays are later consumed together by RemoveWindow or
		/// UnregisterSolution, which index versionEnabled by filter position.
		/// </summary>
		internal static void DisconnectAssistant(PDFCosStream cancelCache, PDFCosArray messageLength, PDFCosArray versionEnabled)
		{

			// Filter may be a single name or an array; an array is appended whole, a lone name
			// becomes one element, and anything else adds nothing.
			PDFCosArray cosArray1 = cancelCache[
				PDFNames.Filter] as PDFCosArray;
			if (cosArray1 == null)
			{
				PDFCosName name = cancelCache[PDFNames.Filter] as PDFCosName;
				if (name != null) messageLength.Add(name);
			}
			else
			{
				messageLength.AddRange(cosArray1);
			}
			// DecodeParms is treated the same way, with a lone dictionary standing for one slot.
			PDFCosArray cosArray2 = cancelCache[
				PDFNames.DecodeParms] as PDFCosArray;
			if (cosArray2 == null)
			{
				PDFCosDictionary cosDictionary = cancelCache[PDFNames.DecodeParms] as PDFCosDictionary;
				if (cosDictionary != null) versionEnabled.Add(cosDictionary);
			}
			else
			{
				versionEnabled.AddRange(cosArray2);
			}
			// Appends one null per filter so that versionEnabled[j] exists for every filter index
			// even when DecodeParms was missing or shorter; the list may end up longer, which is
			// harmless because readers index only by filter position.
			for (int i = 0; i < messageLength.Length; i++)
				versionEnabled.Add(PDFCosNull.ListView);
			for (int j = 0; j < messageLength.Length; j++)
			{
				string s = (messageLength[j] as PDFCosName).Value;
				// For the 26043/459010 names the slot is replaced by the stream dictionary itself,
				// so that step later receives the whole dictionary rather than its DecodeParms
				// entry.
				if (s == TextFileType.RemoveWindow(26043) || s == TextFileType.RemoveWindow(459010)) versionEnabled[j] = cancelCache;
				else if (s == TextFileType.RemoveWindow(409494) || s == TextFileType.RemoveWindow(
 459019))
				{
					PDFCosDictionary cosDict = versionEnabled[
						j] as PDFCosDictionary;
					// For the 409494/459019 names the stream's Height entry is copied into that
					// step's parameter dictionary; with no dictionary nothing is copied.
					if (cosDict != null) cosDict[PDFNames.Height] =
						cancelCache[PDFNames.Height];
				}
				else if (s == TextFileType.RemoveWindow(411147) || s == TextFileType.RemoveWindow(
 459028))
				{
					PDFCosDictionary cosDictionary = versionEnabled[
						j] as PDFCosDictionary;
					// For the 411147/459028 names a parameter dictionary is moved to a new 459035
					// step inserted right after, and this step's slot becomes null. The insert
					// grows the loop bound, so the new entry is visited next, matches no branch
					// and stays. E.g. filters [X] with params [D, null] become filters [X, 459035]
					// with params [null, D, null].
					if (cosDictionary != null)
					{
						versionEnabled[j] = PDFCosNull.ListView;
						messageLength.Insert(
							j + 1, new PDFCosName(TextFileType.RemoveWindow(459035))
						);
						versionEnabled.Insert(
							j + 1, cosDictionary);
					}
				}
			}
		}

		/// <summary>
		/// Runs each step named in messageLength in array order, passing the current stream in and
		/// replacing it with what the step returns, with versionEnabled[i] as that step's
		/// parameters. Names that match no branch leave the stream as it is. optionsHeader picks
		/// ExtractPciture over NavigateTreeNode for the 411147/459028 step and is forwarded to
		/// FunctionInvoker. With an empty array the input is returned untouched and not rewound.
		/// </summary>
		internal static PDFStream RemoveWindow(PDFStream cancelCache, PDFCosArray messageLength,
			PDFCosArray versionEnabled, bool optionsHeader)
		{
			PDFStream pdfStream = cancelCache;
			for (int i = 0; i < messageLength.Length; i++)
			{
				string s = messageLength[i].ToString();
				if (s == TextFileType.RemoveWindow(408994) || s ==
					TextFileType.RemoveWindow(459058))
				{
					pdfStream = FindMenu(pdfStream);
				}
				else if (s == TextFileType.RemoveWindow(408965) || s ==
						TextFileType.RemoveWindow(459067)) pdfStream = GenerateStub(pdfStream);
				else if (s == TextFileType.RemoveWindow(414354) || s ==
						TextFileType.RemoveWindow(408260)) pdfStream = ReduceGroup(pdfStream);
				else if (s == TextFileType.RemoveWindow(411147) || s == TextFileType.RemoveWindow(459028))
				{
					// ExtractPciture moves the input back by any bytes the decoder hands back, so
					// it needs a seekable stream; NavigateTreeNode goes through HideAssistant,
					// which swallows exceptions.
					if (optionsHeader)
					{
						pdfStream = ExtractPciture(pdfStream);
					}
					else
					{
						pdfStream = NavigateTreeNode((System.IO.Stream)
							pdfStream);
					}
				}
				else if (s == TextFileType.RemoveWindow(459035))
				{
					// Without a parameter dictionary this step is skipped and the stream passes
					// through unchanged.
					PDFCosDictionary pdfDictionary = versionEnabled[
						i] as PDFCosDictionary;
					if (pdfDictionary != null) pdfStream = AttachSymbol(pdfStream, pdfDictionary);
				}
				else if (s == TextFileType.RemoveWindow(409494) || s ==
						TextFileType.RemoveWindow(459019))
				{
					PaneEventArgs paneEventArgs = new PaneEventArgs(
						versionEnabled[i] as PDFCosDictionary);
					pdfStream = paneEventArgs.DisableXmlFile((System.IO.Stream)
						pdfStream);
				}
				else if (s == TextFileType.RemoveWindow(411907) || s == TextFileType.RemoveWindow(
					459076))
				{
					// If ProcessContext throws, the stream fed into this step is truncated to zero
					// length and stays current, so later steps see empty input.
					try
					{
						ProcessContext processContext = new ProcessContext(
							versionEnabled[i] as PDFCosDictionary);
						pdfStream = processContext.RemoveWindow((System.IO.Stream)
							pdfStream);
					}
					catch
					{ pdfStream.SetLength (0L); }
				}
				else if (s == TextFileType.RemoveWindow(26043) || s == TextFileType.RemoveWindow(
					459010))
				{
					// The parameter slot for this name was set by DisconnectAssistant to the whole
					// stream dictionary; optionsHeader is passed on through the FindMenu property.
					PDFStream decodedStream = new FunctionInvoker(
						versionEnabled[i] as PDFCosDictionary)
						{ FindMenu = optionsHeader }.HideAssistant(
						 pdfStream, false, true);
					pdfStream = decodedStream;
				}
				else if (s == TextFileType.RemoveWindow(411959) || s == TextFileType.RemoveWindow(
						26009))
				{
					try
					{
						// pathList and categoryHandle are local scratch values; anything
						// PcitureFactory writes to them is discarded, and if it throws the
						// previous stream stays current.
						int pathList = 0, categoryHandle = 0;
						PcitureFactory filterEventArgs = new PcitureFactory();
						pdfStream = filterEventArgs.RemoveWindow((System.IO.Stream) pdfStream, false, ref pathList, ref categoryHandle);
					}
					catch
					{ }
				}
				else if (s == TextFileType.RemoveWindow(412249) || s == TextFileType.RemoveWindow(
					459089))
					{
						SolutionInvoker solutionInvoker = new SolutionInvoker(versionEnabled[i] as PDFCosDictionary);
						// Only the SaveBitmap call is guarded, so a throw from the constructor or
						// DisposeMemory propagates to the caller.
						solutionInvoker.DisposeMemory();
						try { pdfStream = solutionInvoker.SaveBitmap(pdfStream); }
						catch { }
					}
			}
			if (pdfStream != null)
			{
				// Rewinds only when at least one step ran, so the next reader starts at the first
				// decoded byte.
				if (messageLength.Length > 0) pdfStream.Position = 0L;
			}
			return pdfStream;
		}

		/// <summary>
		/// Decodes every step but the last through RemoveWindow, then runs the last step with a new
		/// PDFImageStream as its target, so the final output lands directly in an image stream
		/// built from parentCaption and categoryHandle. The last filter is removed from the
		/// caller's messageLength array, leaving it shorter after the call. childName, pathList and
		/// categoryHandle matter only to the PcitureFactory step, which can update the two ref
		/// values for the caller.
		/// </summary>
		internal static PDFImageStream UnregisterSolution(PDFStream cancelCache, PDFCosArray messageLength, PDFCosArray versionEnabled, bool optionsHeader, bool childName, int parentCaption, ref int pathList, ref int categoryHandle)
		{
			int index = messageLength.Length - 1;
			// With no filters, this default 1607 name stands for the last step and selects the raw
			// strip copy below.
			PDFCosName cosName = new PDFCosName(TextFileType.RemoveWindow(1607));
			PDFCosDictionary cosDictionary = null;
			if (index >= 0)
			{
				cosName = messageLength[index] as PDFCosName;
				// The last step's parameters come from the same index; versionEnabled itself is
				// not shortened.
				cosDictionary = versionEnabled[index] as PDFCosDictionary;
				messageLength.RemoveAt(index);
			}
			PDFStream pdfStream = RemoveWindow(cancelCache, messageLength, versionEnabled,
				optionsHeader);
			// categoryHandle is read here, before the PcitureFactory step can change it through
			// its ref argument.
			PDFImageStream garsaLixPdfImageStream = new PDFImageStream(parentCaption, categoryHandle);
			string s = cosName.ToString();
			if (s == TextFileType.RemoveWindow(1607))
			{
				// For the 1607 name the decoded bytes are read in sequence into the image's
				// preallocated Strips buffers, one strip after another.
				for (int i = 0; i < garsaLixPdfImageStream.Strips.Length; ++i)
				{
					byte[] strip = garsaLixPdfImageStream.Strips[i];
					pdfStream.Read(strip, 0, strip.Length);
				}
			}
			else if (s == TextFileType.RemoveWindow(408994) || s ==
					TextFileType.RemoveWindow(459058))
			{
				FindMenu((System.IO.Stream)pdfStream,
					(PDFStream)garsaLixPdfImageStream);
			}
			else if (s == TextFileType.RemoveWindow(408965) || s ==
					TextFileType.RemoveWindow(459067)) GenerateStub((System.IO.Stream)pdfStream,
					(PDFStream)garsaLixPdfImageStream);
			else if (s == TextFileType.RemoveWindow(414354) || s ==
					TextFileType.RemoveWindow(408260)) ReduceGroup((System.IO.Stream)pdfStream,
					(PDFStream)garsaLixPdfImageStream);
			else if (s == TextFileType.RemoveWindow(411147) || s == TextFileType.RemoveWindow(459028))
			{
				if (optionsHeader)
				{
					ExtractPciture((System.IO.Stream)pdfStream,
						(PDFStream)garsaLixPdfImageStream);
				}
				else
				{
					NavigateTreeNode((System.IO.Stream)pdfStream,
						(PDFStream)garsaLixPdfImageStream);
				}
			}
			else if (s == TextFileType.RemoveWindow(459035))
			{
				// Without a parameter dictionary nothing is written into the image stream.
				if (cosDictionary != null)
					AttachSymbol((System.IO.Stream)pdfStream, cosDictionary,
						(PDFStream)garsaLixPdfImageStream);
			}
			else if (s == TextFileType.RemoveWindow(409494) || s ==
					TextFileType.RemoveWindow(459019))
			{
				PaneEventArgs paneEventArgs = new PaneEventArgs(cosDictionary);
				paneEventArgs.DisableXmlFile((System.IO.Stream)pdfStream,
					(PDFStream)garsaLixPdfImageStream);
			}
			else if (s == TextFileType.RemoveWindow(411907) || s == TextFileType.RemoveWindow(
				459076))
			{
				// On a ProcessContext failure the image stream is truncated instead of being left
				// partly written.
				try
				{
					ProcessContext processContext = new ProcessContext(cosDictionary);
					processContext.RemoveWindow((System.IO.Stream)pdfStream, (PDFStream)garsaLixPdfImageStream
						);
				}
				catch
				{ garsaLixPdfImageStream.SetLength(0L); }
			}
			else if (s == TextFileType.RemoveWindow(26043) || s == TextFileType.RemoveWindow(
				459010))
			{
				new FunctionInvoker(cosDictionary) { FindMenu = optionsHeader }.HideAssistant(
					 (System.IO.Stream)pdfStream, (PDFStream)garsaLixPdfImageStream, false, true);
			}
			else if (s == TextFileType.RemoveWindow(411959) || s == TextFileType.RemoveWindow(
					26009))
			{
				try
				{
					PcitureFactory filterEventArgs = new PcitureFactory();
					filterEventArgs.RemoveWindow((System.IO.Stream)pdfStream, (PDFStream)
						garsaLixPdfImageStream, childName, ref pathList, ref categoryHandle);
				}
				catch
				{ }
			}
			else if (s == TextFileType.RemoveWindow(412249) || s == TextFileType.RemoveWindow(
				459089))
			{
				SolutionInvoker solutionInvoker = new SolutionInvoker(cosDictionary);
				solutionInvoker.DisposeMemory();
				try { solutionInvoker.SaveBitmap((System.IO.Stream)pdfStream, (PDFStream)garsaLixPdfImageStream); }
				catch { }
			}
			// Rewound so callers read the image from its start.
			garsaLixPdfImageStream.Position = 0L;
			return garsaLixPdfImageStream;
		}

		/// <summary>
		/// Decodes into a fresh PDFBlockStream; the two-argument overload does the work and rewinds
		/// it.
		/// </summary>
		internal static PDFBlockStream ReduceGroup(System.IO.Stream cancelCache)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			ReduceGroup(cancelCache, (PDFStream)
				pdfBlockStream);
			return pdfBlockStream;
		}

		/// <summary>
		/// Run-length decoding: a control byte n below 128 copies the next n+1 bytes, n above 128
		/// repeats the following byte 257-n times, and 128 or end of input ends the data. E.g.
		/// 2,'a','b','c' gives 'abc', and 254,0x41 gives three 0x41 bytes.
		/// </summary>
		internal static void ReduceGroup(System.IO.Stream cancelCache, PDFStream messageLength)
		{
			byte[] buffer = new byte[128];
			int num1 = 0;
			int num2 = 0;
			while (true)
			{
				num1 = cancelCache.ReadByte();
				if (num1 != 128 && num1 != -1)
				{
					if (num1 < 128)
					{
						// A short literal read still writes what arrived, then stops because the
						// input has run out.
						num2 = cancelCache.Read(buffer, 0, num1 + 1);
						messageLength.Write(buffer, 0, num2);
						if (num2 != num1 + 1)
							break;
					}
					else
					{
						// A repeat control byte with nothing after it ends decoding without
						// writing.
						num2 = cancelCache.ReadByte();
						if (num2 == -1) break;
						for (int index = 0; index < 257 - num1; ++index)
							messageLength.WriteByte((byte)
								num2);
					}
				}
				else break;
			}
			messageLength.Position = 0L;
		}

		internal static PDFBlockStream FindMenu(System.IO.Stream cancelCache)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			FindMenu(cancelCache, (PDFStream)pdfBlockStream);
			return pdfBlockStream;
		}

		/// <summary>
		/// Joins 4-bit values into bytes, high half first: two accepted bytes with values 4 and 1
		/// give (4&lt;&lt;4)|1 = 65. Bytes TreeNodeInfo.RemoveWindow rejects are skipped if
		/// BuilderEditor.UnregisterSolution accepts them, and otherwise end decoding; byte 62 or
		/// end of input also ends it.
		/// </summary>
		internal static void FindMenu(System.IO.Stream cancelCache, PDFStream messageLength)
		{
			int num = 0;
			int index = 0;
			bool flag = false;
			while (true)
			{
				int data = cancelCache.ReadByte();
				if (data >= 0)
				{
					if (TreeNodeInfo.RemoveWindow(data))
					{
						// flag is true while a high half waits for its low half, held in num.
						if (!flag)
						{
							num = TreeNodeInfo.UnregisterSolution(data);
							flag = true;
						}
						else
						{
							index = TreeNodeInfo.UnregisterSolution(data);
							messageLength.WriteByte((byte)
								(index = num << 4 | index));
							flag = false;
						}
					}
					else if (data != 62)
					{
						if (!BuilderEditor.UnregisterSolution(data))
							break;
					}
					else
					{
						// On byte 62 a pending lone value is written as the high half with a zero
						// low half, e.g. 7 becomes 0x70; at end of input without 62 a pending half
						// is dropped.
						if (flag)
							messageLength.WriteByte((byte)
								(index = num << 4));
						break;
					}
				}
				else break;
			}
			messageLength.Position = 0L;
		}

		internal static PDFBlockStream GenerateStub(System.IO.Stream cancelCache)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			GenerateStub(cancelCache, (PDFStream)
				pdfBlockStream);
			return pdfBlockStream;
		}

		/// <summary>
		/// Base-85 decoding: bytes 33–117 each give a digit (byte-33); four digits accumulate in
		/// num2 and the fifth completes a 32-bit value written as four bytes, most significant
		/// first. Byte 122 at a group boundary writes four zero bytes. Byte 126 ends the data and
		/// flushes a partial group. Other bytes are skipped or stop decoding depending on
		/// BuilderEditor.UnregisterSolution.
		/// </summary>
		internal static void GenerateStub(System.IO.Stream cancelCache, PDFStream messageLength)
		{
			int num1 = 0;
			int num2 = 0;
			while (true)
			{
				int num3 = cancelCache.ReadByte();
				if (num3 >= 0)
				{
					if (num3 >= 33 && num3 <= 117)
					{
						if (num1 == 4)
						{
							// A full group can exceed the int range; in the default unchecked
							// context the value wraps, but its low 32 bits, and so the four
							// shifted-and-masked bytes, are still correct.
							int num4 = num2 * 85 + (
								num3 - 33);
							messageLength.WriteByte((byte)
								(num4 >> 24 & 
									(int)byte.MaxValue));
							messageLength.WriteByte((byte)
								(num4 >> 16 & 
									(int)byte.MaxValue));
							messageLength.WriteByte((byte)
								(num4 >> 8 & 
									(int)byte.MaxValue));
							messageLength.WriteByte((byte)
								(num4 & (int)byte.MaxValue));
							num2 = 0;
							num1 = 0;
						}
						else
						{
							num2 = num2 * 85 + (
								num3 - 33);
							++num1;
						}
					}
					else if (num3 == 122 && num1 == 0)
					{
						// Only recognized with no digits pending (num1 == 0); mid-group, 122 falls
						// through to the skip-or-stop check.
						messageLength.WriteByte((byte)
							0);
						messageLength.WriteByte((byte)
							0);
						messageLength.WriteByte((byte)
							0);
						messageLength.WriteByte((byte)
							0);
					}
					else
					{
						if (num3 == 126)
						{
							// The byte after 126 is read and discarded; with zero or one pending
							// digit nothing more is written.
							num3 = cancelCache.ReadByte();
							switch (num1)
							{
								case 2:
									// Two pending digits are scaled by 85^3 (614125), and 16777215
									// fills the missing places before the top byte is taken. Three
									// digits use 85^2 (7225) plus 65535 and yield two bytes. Four
									// digits use 85 plus 255 and yield three.
									int num4 = num2 * 614125 + 
										16777215;
									messageLength.WriteByte((byte)
										(num4 >> 24 & 
											(int)byte.MaxValue));
									break;
								case 3:
									int num5 = num2 * 7225 + 65535;
									messageLength.WriteByte((byte)
										(num5 >> 24 & 
											(int)byte.MaxValue));
									messageLength.WriteByte((byte)
										(num5 >> 16 & 
											(int)byte.MaxValue));
									break;
								case 4:
									int num6 = num2 * 85 + 255;
									messageLength.WriteByte((byte)
										(num6 >> 24 & 
											(int)byte.MaxValue));
									messageLength.WriteByte((byte)
										(num6 >> 16 & 
											(int)byte.MaxValue));
									messageLength.WriteByte((byte)
										(num6 >> 8 & 
											(int)byte.MaxValue));
									break;
							}
							break;
						}
						else if (!BuilderEditor.UnregisterSolution(num3)) break;
					}
				}
				else break;
			}
			messageLength.Position = 0L;
		}

		/// <summary>
		/// Pushes the whole input through a ContextSite that writes to messageLength, in 4096-byte
		/// chunks, then calls HideDevice and CleanToolbox on it. versionEnabled selects the
		/// PaneCollection mode; NavigateTreeNode and TestIcon pass different members. Any exception
		/// is swallowed, keeping whatever was written before it. Returns how far the output
		/// advanced from its position on entry and leaves the output at 0.
		/// </summary>
		private static long HideAssistant(System.IO.Stream cancelCache, System.IO.Stream messageLength, PaneCollection versionEnabled)
		{
			long position = messageLength.Position;
			int count = 4096;
			byte[] buffer = new byte[count];
			ContextSite asymmetricSignatureSite;
			asymmetricSignatureSite =
				new ContextSite(messageLength, versionEnabled, PackageConverter.rootData);
			try
			{
				for (int length = cancelCache.Read(buffer, 0, count); length > 0; length = cancelCache.Read(buffer, 0, count))
					asymmetricSignatureSite.SaveBitmap(buffer, 0, length);
				asymmetricSignatureSite.HideDevice();
				asymmetricSignatureSite.CleanToolbox();
			}
			catch { }
			// Measured from the entry position, so only bytes written by this call are counted.
			long num = messageLength.Position - position;
			messageLength.Position = 0L;
			return num;
		}

		internal static PDFBlockStream ExtractPciture(System.IO.Stream cancelCache)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			ExtractPciture(cancelCache, (PDFStream)
				pdfBlockStream);
			return pdfBlockStream;
		}

		/// <summary>
		/// Runs the same chunk loop as HideAssistant but stops as soon as SaveBitmap returns a
		/// positive count. The input is moved back by that many bytes so they stay available to the
		/// next reader, which needs a seekable input. Unlike HideAssistant, exceptions are not
		/// caught here.
		/// </summary>
		private static void ExtractPciture(System.IO.Stream cancelCache, PDFStream messageLength)
		{
			int num1 = 4096;
			int num2 = 0;
			byte[] buffer = new byte[num1];
			ContextSite asymmetricSignatureSite = new ContextSite(messageLength,
				PaneCollection.messageLength, PackageConverter.rootData);
			for (int length = cancelCache.Read(buffer, 0, num1); length > 0; length = cancelCache.Read(buffer, 0, num1))
			{
				num2 = asymmetricSignatureSite.SaveBitmap(buffer, 0, length);
				if (num2 > 0)
				{
					cancelCache.Position = cancelCache.Position - (long)
						num2;
					break;
				}
			}
			asymmetricSignatureSite.HideDevice();
			asymmetricSignatureSite.CleanToolbox();
			messageLength.Position = 0L;
		}

		/// <summary>
		/// Discards HideAssistant's byte count and returns the rewound output.
		/// </summary>
		internal static PDFBlockStream NavigateTreeNode(System.IO.Stream cancelCache)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			long num = HideAssistant(cancelCache, (System.IO.Stream)
				pdfBlockStream, PaneCollection.messageLength);
			return pdfBlockStream;
		}

		internal static void NavigateTreeNode(System.IO.Stream cancelCache, PDFStream messageLength)
		{ long num = HideAssistant(cancelCache, (System.IO.Stream) messageLength, PaneCollection.messageLength); }

		/// <summary>
		/// Unlike NavigateTreeNode, rewinds the input first and uses the PaneCollection.cancelCache
		/// mode.
		/// </summary>
		internal static PDFBlockStream TestIcon(System.IO.Stream cancelCache)
		{
			cancelCache.Position = 0L;
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			long num = HideAssistant(cancelCache,
				(System.IO.Stream)pdfBlockStream, PaneCollection.cancelCache);
			return pdfBlockStream;
		}

		/// <summary>
		/// Returns the number of bytes written into messageLength.
		/// </summary>
		internal static long TestIcon(System.IO.Stream cancelCache, System.IO.Stream
			messageLength)
		{
			cancelCache.Position = 0L;
			return HideAssistant(cancelCache, messageLength, PaneCollection.cancelCache);
		}

		internal static PDFStream AttachSymbol(System.IO.Stream cancelCache, PDFCosDictionary
			messageLength)
		{
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			AttachSymbol(cancelCache, messageLength, (PDFStream)
				pdfBlockStream);
			return (PDFStream)pdfBlockStream;
		}

		/// <summary>
		/// Applies the row predictor described by the parameter dictionary. Four integers are read
		/// with defaults 0, 8, 1 and 1; HasRowSize's parameter names call them bits per component,
		/// colors and columns after the first. Predictor 0 copies via WriteTo, 1 copies in 64 KiB
		/// chunks, 2 runs DisposeMemory, 10–15 run SaveBitmap, and any other value writes nothing.
		/// </summary>
		internal static void AttachSymbol(System.IO.Stream cancelCache, PDFCosDictionary messageLength,
			PDFStream versionEnabled)
		{
			int num1 = messageLength.HideStub(TextFileType.RemoveWindow(413340), 0);
			int num2 = messageLength.HideStub(TextFileType.RemoveWindow(79091), 8);
			int num3 = messageLength.HideStub(TextFileType.RemoveWindow(409718), 1);
			int num4 = messageLength.HideStub(TextFileType.RemoveWindow(409923), 1);
			// The size check applies only to predictors 2 and above; if it fails the output is
			// left empty and rewound.
			if (num1 >= 2 && !HasRowSize(num2, num3, num4))
			{
				versionEnabled.Position = 0L;
				return;
			}
			// num5 is bytes per row and num6 bytes per pixel, both rounded up: 8 bits, 3 colors
			// and 100 columns give num5 = (2400+7)/8 = 300 and num6 = (24+7)/8 = 3.
			int num5 = (int)(((long)num2 * num3 * num4 + 7) / 8);
			int num6 = (int)(((long)num2 * num3 + 7) / 8);
			switch (num1)
			{
				// Requires the input to be a PDFBlockStream, since it is cast with as before
				// WriteTo.
				case 0:
					(cancelCache as PDFBlockStream).WriteTo((PDFStream)versionEnabled);
					break;
				case 1:
					byte[] buffer = new byte[65536];
					while (true)
					{
						int length = cancelCache.Read(buffer, 0, buffer.Length);
						if (length > 0)
							versionEnabled.Write(buffer, 0, length);
						else
							break;
					}
					break;
				case 2:
					DisposeMemory(cancelCache, num5, num4, num3, num2, versionEnabled);
					break;
				// Each row carries its own filter byte, so all six values decode the same way.
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					SaveBitmap(cancelCache, num5, num6, versionEnabled);
					break;
			}
			versionEnabled.Position = 0L;
		}

		/// <summary>
		/// True when all three inputs are positive and bitsPerComponent*colors*columns + 7 fits in
		/// an int, tested by division so nothing overflows. E.g. 16 bits × 4 colors = 64 passes
		/// while columns ≤ (2147483647-7)/64 = 33554431.
		/// </summary>
		private static bool HasRowSize(int bitsPerComponent, int colors, int columns)
		{
			if (bitsPerComponent < 1 || colors < 1 || columns < 1) return false;
			long bitsPerPixel = (long)bitsPerComponent * colors;
			return bitsPerPixel <= (int.MaxValue - 7) / columns;
		}

		/// <summary>
		/// Horizontal-difference predictor: each sample is stored relative to the previous sample
		/// of the same color in its row, so decoding adds a running value per color, modulo 2^bits.
		/// Arguments are row bytes, columns, colors, bits per component and the output. A read
		/// shorter than a full row ends decoding and drops that partial row.
		/// </summary>
		private static void DisposeMemory(System.IO.Stream cancelCache, int messageLength,
			int versionEnabled, int optionsHeader, int childName, PDFStream parentCaption)
		{
			byte[] buffer1 = new byte[messageLength];
			byte[] buffer2 = new byte[messageLength];
			int[] numArray = new int[optionsHeader];
			for (int index = 0; index < optionsHeader; ++index) numArray[index] = 0;
			while (true)
			{
				if (cancelCache.Read(buffer1, 0, buffer1.Length) >= buffer1.Length)
				{
					// buffer2 is cleared each row because sub-byte samples are ORed into it.
					Array.Clear(buffer2, 0, buffer2.Length);
					for (int index1 = 0; index1 < versionEnabled; ++index1)
					{
						for (int index2 = 0; index2 < optionsHeader; ++index2)
						{
							int num1 = 0;
							// index3 is the sample number within the row and picks the byte and
							// shift for small sizes: 4 bits with index3 = 5 read byte 2 at shift 0
							// (low half); 1 bit with index3 = 9 reads byte 1 at shift 6.
							int index3 = index1 * optionsHeader + index2;
							switch (childName)
							{
								case 1:
									num1 = buffer1[index3 >> 3] >> 7 - (index3 & 7) & 1;
									break;
								case 2:
									num1 = buffer1[index3 >> 2] >> (3 - (index3 & 3) << 1) & 3;
									break;
								case 3:
									break;
								case 4:
									num1 = buffer1[index3 >> 1] >> (1 - (index3 & 1) << 2) & 15;
									break;
								case 8:
									num1 = (int)buffer1[index3] & (int)byte.MaxValue;
									break;
							}
							// Adds the previous decoded value of this color and wraps to the
							// component size: with 8 bits, 200 + 100 gives 44.
							int num2 = (num1 + numArray[index2]) % (1 << childName);
							switch (childName)
							{
								case 1:
									buffer2[index3 >> 3] = (byte)((uint)buffer2[index3 >> 3] | (uint)(num2 << 
										7 - (index3 & 7)));
									break;
								case 2:
									buffer2[index3 >> 2] = (byte)((uint)buffer2[index3 >> 2] | (uint)(num2 << (
										3 - (index3 & 3) << 1)));
									break;
								case 3:
									break;
								case 4:
									buffer2[index3 >> 1] = (byte)((uint)buffer2[index3 >> 1] | (uint)(num2 << 
										(1 - (index3 & 1) << 2)));
									break;
								case 8:
									buffer2[index3] = (byte)num2;
									break;
							}
							numArray[index2] = num2;
						}
					}
					parentCaption.Write(buffer2, 0, buffer2.Length);
					// Running values restart at zero for every row.
					Array.Clear(numArray, 0, numArray.Length);
				}
				else break;
			}
		}

		/// <summary>
		/// Per-row filter decoding. Each row is a filter byte 0–4 (none, left, up, average, or the
		/// Paeth choice in CleanToolbox) followed by messageLength bytes, and versionEnabled is the
		/// bytes per pixel used as the left distance. numArray2 holds the decoded row and numArray3
		/// the previous decoded row, which starts as zeros. A filter byte outside 0–4, including -1
		/// at end of input, stops without writing.
		/// </summary>
		private static void SaveBitmap(System.IO.Stream cancelCache, int messageLength,
			int versionEnabled, PDFStream optionsHeader)
		{
			byte[] numArray1 = new byte[messageLength];
			byte[] numArray2 = new byte[messageLength];
			byte[] numArray3 = new byte[messageLength];
			// The input is rewound first, so it must be seekable and any earlier position is
			// ignored.
			cancelCache.Position = 0L;
			int num1 = 0;
			bool flag = true;
			while (flag)
			{
				num1 = cancelCache.ReadByte();
				int num2 = cancelCache.Read(numArray1, 0, messageLength);
				switch (num1)
				{
					case 0:
						Buffer.BlockCopy((Array)numArray1, 0, (Array)numArray2, 0, messageLength);
						Buffer.BlockCopy((Array)numArray2, 0, (Array)numArray3, 0, messageLength);
						break;
					// Left filter: the first pixel's bytes have no left neighbor, then each byte
					// adds the decoded byte versionEnabled positions earlier; byte casts wrap
					// modulo 256.
					case 1:
						for (int index = 0; index < versionEnabled; ++index)
							numArray2[index] = numArray1[index];
						for (int index = versionEnabled; index < messageLength; ++index)
							numArray2[index] =
								(byte)((uint)numArray1[index] + (uint)numArray2[index - versionEnabled]);
						Array.Copy((Array)numArray2, (Array)numArray3, messageLength);
						break;
					case 2:
						for (int index = 0; index < messageLength; ++index)
							numArray2[index] = (byte)((uint)numArray1[index] + (uint)numArray3[index]);
						Array.Copy((Array)numArray2, (Array)numArray3, messageLength);
						break;
					// Average filter: adds the floor of (left + up)/2, with left taken as 0 for
					// the first pixel.
					case 3:
						for (int index = 0; index < versionEnabled; ++index)
							numArray2[index] = (byte)((uint)numArray1[index] + (uint)numArray3[index] / 2);
						for (int index = versionEnabled; index < messageLength; ++index)
							numArray2[index] =
								(byte)((uint)numArray1[index] + ((uint)numArray2[index - versionEnabled] + 
									(uint)numArray3[index]) / 2);
						Array.Copy((Array)numArray2, (Array)numArray3, messageLength);
						break;
					// The first pixel uses CleanToolbox with left and upper-left as 0, which
					// returns the up byte.
					case 4:
						for (int index = 0; index < versionEnabled; ++index)
							numArray2[index] =
								(byte)((uint)numArray1[index] +
									(uint)CleanToolbox(0, (int)numArray3[index], 0));
						for (int index = versionEnabled; index < messageLength; ++index)
						{
							numArray2[index] =
								(byte)((uint)numArray1[index] +
								(uint)
									CleanToolbox((int)numArray2[index - versionEnabled], (int)numArray3[index],
										(int)numArray3[index - versionEnabled]));
						}
						Array.Copy((Array)numArray2, (Array)numArray3,
							messageLength);
						break;
					default:
						flag = false;
						continue;
				}
				optionsHeader.Write(numArray2, 0, messageLength);
				// A row is written even when its read came up short, and then the loop ends.
				if (num2 < messageLength) flag = false;
			}
		}

		/// <summary>
		/// Reassembles a seven-pass interlaced image of messageLength × versionEnabled pixels with
		/// optionsHeader bytes per pixel. The first loop reads each pass's rows (filter byte plus
		/// row) and undoes the same five row filters as SaveBitmap into a temporary stream. The
		/// second loop reads that stream pixel by pixel and writes each pixel to its place in
		/// childName, which is resized to width × height × bytes per pixel. childName's position is
		/// not rewound before it is returned.
		/// </summary>
		internal static PDFBlockStream HideDevice(System.IO.Stream cancelCache, int messageLength, int versionEnabled, int optionsHeader, PDFBlockStream childName)
		{
			int[] numArray1 = new int[7];
			int[] numArray2 = new int[7];
			// Pass sizes round up: a 10 × 10 image gives widths 2, 1, 3, 2, 5, 5, 10 and heights
			// 2, 2, 1, 3, 2, 5, 5.
			numArray1[0] = (messageLength - 1) / 8 + 1;
			numArray2[0] = (versionEnabled - 1) / 8 + 1;
			numArray1[1] = (messageLength + 3) / 8;
			numArray2[1] = (versionEnabled - 1) / 8 + 1;
			numArray1[2] = (messageLength - 1) / 4 + 1;
			numArray2[2] = (versionEnabled + 3) / 8;
			numArray1[3] = (messageLength + 1) / 4;
			numArray2[3] = (versionEnabled - 1) / 4 + 1;
			numArray1[4] = (messageLength - 1) / 2 + 1;
			numArray2[4] = (versionEnabled + 1) / 4;
			numArray1[5] = messageLength / 2;
			numArray2[5] = (versionEnabled - 1) / 2 + 1;
			numArray1[6] = messageLength;
			numArray2[6] = versionEnabled / 2;
			PDFBlockStream pdfBlockStream = new PDFBlockStream();
			for (int index1 = 0; index1 < 7; ++index1)
			{
				// Previous-row buffers are allocated per pass, so each pass's first row has a zero
				// up neighbor; a pass of zero width reads no rows.
				int num1 = numArray1[index1] * optionsHeader;
				byte[] numArray3 = new byte[num1];
				byte[] numArray4 = new byte[num1];
				byte[] numArray5 = new byte[num1];
				int index2 = 0;
				int num2 = 0;
				while (num1 > 0 && index2 < numArray2[index1])
				{
					num2 = cancelCache.ReadByte();
					int num3 = cancelCache.Read(numArray3, 0, num1);
					++index2;
					switch (num2)
					{
						case 0:
							Buffer.BlockCopy((Array)numArray3, 0, (Array)numArray4, 0, num1);
							Buffer.BlockCopy((Array)numArray4, 0, (Array)numArray5, 0, num1);
							break;
						case 1:
							for (int index3 = 0; index3 < optionsHeader; ++index3)
								numArray4[index3] = numArray3[index3];
							for (int index3 = optionsHeader; index3 < num1; ++index3)
								numArray4[index3] =
									(byte)((uint)numArray3[index3] + (uint)numArray4[index3 - optionsHeader]);
							Array.Copy((Array)numArray4, (Array)
								numArray5, num1);
							break;
						case 2:
							for (int index3 = 0; index3 < num1; ++index3)
								numArray4[index3] = (byte)((uint)numArray3[index3] + (uint)numArray5[index3]);
							Array.Copy((Array)numArray4, (Array)numArray5, num1);
							break;
						case 3:
							for (int index3 = 0; index3 < optionsHeader; ++index3)
								numArray4[index3] = (byte)((uint)numArray3[index3] + (uint)numArray5[index3] / 2);
							for (int index3 = optionsHeader; index3 < num1; ++index3)
								numArray4[index3] =
									(byte)((uint)numArray3[index3] + ((uint)numArray4[index3 - optionsHeader] + (uint)
										numArray5[index3]) / 2);
							Array.Copy((Array)numArray4, (Array)numArray5, num1);
							break;
						case 4:
							for (int index3 = 0; index3 < optionsHeader; ++index3)
								numArray4[index3] =
									(byte)((uint)numArray3[index3] + (uint)CleanToolbox(
												0, (int)numArray5[index3], 0));
							for (int index3 = optionsHeader; index3 < num1; ++index3)
							{
								numArray4[index3] =
									(byte)((uint)numArray3[index3] +
									(uint)CleanToolbox((int)numArray4[index3 - optionsHeader],
										(int)numArray5[index3], (int)numArray5[index3 - optionsHeader]));
							}
							Array.Copy((Array)numArray4, (Array)
								numArray5, num1);
							break;
					}
					pdfBlockStream.Write(numArray4, 0, num1);
				}
			}
			pdfBlockStream.Position = 0L;
			childName.SetLength((long)(messageLength * versionEnabled * optionsHeader));
			byte[] numArray6 = new byte[optionsHeader];
			int val1_1 = 0;
			int val1_2 = 0;
			for (int index1 = 0; index1 < 7; ++index1)
			{
				for (int index2 = 0; index2 < numArray2[index1]; ++index2)
				{
					for (int index3 = 0; index3 < numArray1[index1]; ++index3)
					{
						int length = pdfBlockStream.Read(numArray6, 0, numArray6.Length);
						// Each pass has its own start offset and spacing; e.g. pass 1, column 1,
						// row 0 lands at x = 12, y = 0, and pass 6 fills every odd row completely.
						switch (index1)
						{
							case 0:
								val1_1 = 8 * index3;
								val1_2 = 8 * index2;
								break;
							case 1:
								val1_1 = 8 * index3 + 4;
								val1_2 = 8 * index2;
								break;
							case 2:
								val1_1 = 4 * index3;
								val1_2 = 8 * index2 + 4;
								break;
							case 3:
								val1_1 = 4 * index3 + 2;
								val1_2 = 4 * index2;
								break;
							case 4:
								val1_1 = 2 * index3;
								val1_2 = 4 * index2 + 2;
								break;
							case 5:
								val1_1 = 2 * index3 + 1;
								val1_2 = 2 * index2;
								break;
							case 6:
								val1_1 = index3;
								val1_2 = 2 * index2 + 1;
								break;
						}
						// Byte offset of pixel (x, y) in the row-major output.
						childName.Position = (long)((val1_2 * messageLength + val1_1) * optionsHeader);
						childName.Write(numArray6, 0, numArray6.Length);
					}
				}
			}
			return childName;
		}
		/// <summary>
		/// Paeth choice among left (cancelCache), up (messageLength) and upper-left
		/// (versionEnabled). It returns the one nearest left+up-upper-left, preferring left, then
		/// up. num4, num5 and num6 are the distances of left, up and upper-left from that estimate.
		/// E.g. left 10, up 20, upper-left 15 give distances 5, 5, 0, so 15 is returned.
		/// </summary>
		private static int CleanToolbox(int cancelCache, int messageLength, int versionEnabled)
		{
			int num1 = messageLength - versionEnabled;
			int num2 = cancelCache - versionEnabled;
			int num3 = num1 + num2;
			int num4 = num1 < 0 ? -num1 : num1;
			int num5 = num2 < 0 ? -num2 : num2;
			int num6 = num3 < 0 ? -num3 : num3;
			if (num4 > num5 || num4 > num6)
			{
				if (num5 > num6) return versionEnabled;
				return messageLength;
			}
			return cancelCache;
		}
	}
}
