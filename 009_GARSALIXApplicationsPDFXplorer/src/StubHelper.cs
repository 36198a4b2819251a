/*
 * Chooses a character decoder for a PDF dictionary and uses it to turn encoded byte buffers into
 * text. The constructor runs ToggleDialog, which picks the decoder in stages: from a name entry,
 * from a difference array, from the DeviceLoader fallback list, from an embedded stream parsed by
 * BuildFile, or from a key built out of a descendant dictionary. ToggleDialog stores the result in
 * streamDecoder. BuildFile tokenizes the embedded stream and passes the groups it collects to
 * DeleteDomain, DeployEditor and LoadOutline, which register code-to-string mappings on a
 * VectorCollection wrapper. SearchFile and RebuildToolbar then branch on the decoder's runtime
 * type to read buffers as single-byte, mixed-width or fixed-width codes.
 */
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Decodes encoded stream
	/// </summary>
	internal class StubHelper
	{
		/// <summary>
		/// Set only while the constructor runs, and read by both decode methods. They test its type
		/// with chained is checks, so if one decoder type derives from another, the earlier test
		/// wins.
		/// </summary>
		private ActivityScope streamDecoder;
		/// <summary>
		/// Gets the decoder chosen for the stream node.
		/// </summary>
		internal ActivityScope ExtractControl
		{
			get { return streamDecoder; }
		}

		/// <summary>
		/// The decoder is chosen once, here. Nothing shown re-runs the choice, so later changes to
		/// the dictionary do not affect decoding.
		/// </summary>
		internal StubHelper(PdfDictionary watermarkrefNode, DeviceLoader colorManager)
		{
			// ToggleDialog assigns the field as it works, and this line stores its final return
			// value.
			streamDecoder = ToggleDialog(watermarkrefNode, colorManager);
		}

		/// <summary>
		/// Decodes the text using filters in the taken stream node.
		/// </summary>
		/// <param name="buffer">The encoded data buffer</param>
		/// <returns>List with bytes and its corresponding strings.</returns>
		internal List<DialogInfo> SearchFile(Byte[] buffer)
		{
			// Each DialogInfo pairs a raw code in BuildFile with its decoded text in LoadOutline.
			// Entries are added per code read, which in the mixed and fixed-width branches is not
			// per byte.
			List<DialogInfo> output = new List<DialogInfo>();
			if (streamDecoder is ActivityConverter)
			{
				// Treats each visited byte as a complete code and asks the decoder for its
				// characters.
				for (int count = QueueHelper.SearchFile(2637240); count < buffer.Length; count += QueueHelper.SearchFile(2637244))
				{
					DialogInfo dic = new DialogInfo();
					dic.BuildFile = buffer[count];
					// If CheckBookmark returns a null array, new string yields an empty string
					// rather than throwing.
					dic.LoadOutline = new string(this.streamDecoder.CheckBookmark(buffer[count]));
					output.Add(dic);
				}
			}
			else if (streamDecoder is PartitionSettings)
			{
				PartitionSettings ascii = streamDecoder as PartitionSettings;
				// This decoder type converts the whole buffer and supplies its own entries.
				output.AddRange(ascii.AttachView(buffer));
			}
			else if (streamDecoder is VectorCollection)
			{
				VectorCollection preDefLanguage = streamDecoder as VectorCollection;
				// Mixed-width decoding. Each position is first tested as a single-byte code and
				// then, when more bytes follow, as a combined code.
				for (int count = QueueHelper.SearchFile(2637248); count < buffer.Length; count += QueueHelper.SearchFile(2637272))
				{
					DialogInfo temp = new DialogInfo();
					// When IncreaseForm rejects the byte, BuildFile keeps its default unless the
					// combined test below succeeds.
					if (preDefLanguage.IncreaseForm(buffer[count]))
					{
						temp.BuildFile = buffer[count];
					}
					// Guards the look-ahead so the combined read never indexes past the buffer
					// end. Near the end only the single-byte test applies.
					if (count + QueueHelper.SearchFile(2637252) < buffer.Length)
					{
						// Scales the current byte by a multiplier and adds a following byte,
						// giving one wider code.
						int firstCode = buffer[count] * QueueHelper.SearchFile(2637256) + buffer[count + QueueHelper.SearchFile(2637260)];
						if (preDefLanguage.SaveComponent(firstCode))
						{
							// An accepted combined code overrides the single-byte one. The index
							// skips the extra bytes consumed, and DeployEditor records a value
							// that marks this case.
							count += QueueHelper.SearchFile(2637264);
							temp.BuildFile = firstCode;
							temp.DeployEditor = QueueHelper.SearchFile(2637268);
						}
					}
					// Looks up whichever code was kept. A null result leaves LoadOutline unset,
					// but the entry is still added.
					char[] watermarkText = this.streamDecoder.CheckBookmark(temp.BuildFile);
					if (watermarkText != null)
					{
						temp.LoadOutline = new string(watermarkText);
					}
					output.Add(temp);
				}
			}
			else if (streamDecoder is StoreToken || streamDecoder is DialogStream)
			{
				// Fixed-width decoding. The bound divides the buffer length by the code width, so
				// integer division drops a trailing partial code.
				for (int count = QueueHelper.SearchFile(2637280); count < buffer.Length / QueueHelper.SearchFile(2637308); count += QueueHelper.SearchFile(2637304))
				{
					DialogInfo temp = new DialogInfo();
					temp.DeployEditor = QueueHelper.SearchFile(2637284);
					// Reads each code from bytes at positions scaled by count, multiplying the
					// first byte and adding the second.
					temp.BuildFile = buffer[QueueHelper.SearchFile(2637288) * count] * QueueHelper.SearchFile(2637292) 
						+ buffer[QueueHelper.SearchFile(2637296) * count + QueueHelper.SearchFile(2637300)];
					temp.LoadOutline = new string(this.streamDecoder.CheckBookmark(temp.BuildFile));
					output.Add(temp);
				}
			}
			else
			{
				// Used when no known decoder type matches: each byte becomes a char directly.
				for (int count = QueueHelper.SearchFile(2637312); count < buffer.Length; count += QueueHelper.SearchFile(2637316))
				{
					DialogInfo temp = new DialogInfo();
					temp.BuildFile = buffer[count];
					temp.LoadOutline = ("" + (char)buffer[count]);
					output.Add(temp);
				}
			}
			return output;
		}
		/// <summary>
		/// Follows the same type dispatch as SearchFile but returns only the concatenated text.
		/// Both methods must change together whenever a decoder branch changes.
		/// </summary>
		internal string RebuildToolbar(byte[] buffer)
		{
			StringBuilder decodedString = new StringBuilder();
			if (streamDecoder is ActivityConverter)
			{
				for (int count = QueueHelper.SearchFile(2637320); count < buffer.Length; count += QueueHelper.SearchFile(2637324))
				{
					decodedString.Append(this.streamDecoder.CheckBookmark(buffer[count]));
				}
			}
			else if (streamDecoder is PartitionSettings)
			{
				PartitionSettings ascii = streamDecoder as PartitionSettings;
				decodedString.Append(ascii.FormatTextFile(buffer));
			}
			else
			{
				// uni holds the last accepted code. In the mixed branch it is not reset per
				// position, so a byte that neither test accepts reuses the previous code.
				int uni = QueueHelper.SearchFile(2637328);
				if (streamDecoder is VectorCollection)
				{
					VectorCollection preDefLanguage = streamDecoder as VectorCollection;
					for (int count = QueueHelper.SearchFile(2637332); count < buffer.Length; count += QueueHelper.SearchFile(2637352))
					{
						if (preDefLanguage.IncreaseForm(buffer[count]))
						{
							uni = buffer[count];
						}
						if (count + QueueHelper.SearchFile(2637336) < buffer.Length)
						{
							int firstCode = buffer[count] * QueueHelper.SearchFile(2637340) + buffer[count + QueueHelper.SearchFile(2637344)];
							if (preDefLanguage.SaveComponent(firstCode))
							{
								count += QueueHelper.SearchFile(2637348);
								uni = firstCode;
							}
						}
						// Null lookups are skipped, so an unmapped code adds no text at all.
						char[] watermarkText = this.streamDecoder.CheckBookmark(uni);
						if (watermarkText != null)
						{
							decodedString.Append(watermarkText);
						}
					}
				}
				else if (streamDecoder is StoreToken || streamDecoder is DialogStream)
				{
					// Same fixed-width reading as SearchFile; a trailing odd part of the buffer is
					// ignored.
					for (int count = QueueHelper.SearchFile(2637360); count < buffer.Length / QueueHelper.SearchFile(2637384); count += QueueHelper.SearchFile(2637380))
					{
						uni = buffer[QueueHelper.SearchFile(2637364) * count] * QueueHelper.SearchFile(2637368) + buffer[QueueHelper.SearchFile(2637372) * count + QueueHelper.SearchFile(2637376)];
						decodedString.Append(this.streamDecoder.CheckBookmark(uni));
					}
				}
				else
				{
					for (int count = QueueHelper.SearchFile(2637388); count < buffer.Length; count += QueueHelper.SearchFile(2637392))
					{
						// Each byte becomes one char, as in SearchFile's last branch.
						decodedString.Append((char)buffer[count]);
					}
				}
			}
			return decodedString.ToString();
		}
		/// <summary>
		/// Returns the required encoding scheme highlighted in the encoding box.
		/// </summary>
		/// <param name="watermarkrefNode">the stream node</param>
		/// <param name="colorManager">the encoding boxes</param>
		/// <returns>The required encoding scheme.</returns>
		private ActivityScope ToggleDialog(PdfDictionary watermarkrefNode, DeviceLoader colorManager)
		{
			// Clears the field first so that the null check before the fallback-list search sees
			// only what this call chose.
			this.streamDecoder = null;
			// flag1 decides later whether the decoder is wrapped in a VectorCollection. It starts
			// from a configured value and is recomputed only when the entry is not a dictionary.
			bool flag1 = QueueHelper.SearchFile(2637396) != 0;
			string name = "";

			// The entry under currentNode may be a dictionary, which goes to the difference-array
			// handler. Anything else is treated as a name, with colorToken as the default when the
			// cast fails.
			if (watermarkrefNode[AspectSettings.currentNode] != null)
			{
				PdfDictionary streamDict = watermarkrefNode[AspectSettings.currentNode] as PdfDictionary;
				if (streamDict != null)
				{
					ToggleAssistant(streamDict);
				}
				else
				{
					GroupEditor dict = watermarkrefNode[AspectSettings.currentNode] as GroupEditor;
					if (dict == null)
						dict = AspectSettings.colorToken;
					// name is kept for the DeviceLoader lookup and for the later comparison that
					// can skip the descendant check.
					name = dict.EditPage;
					// flag1 becomes true only when the name equals colorToken's name.
					flag1 = (name == AspectSettings.colorToken.EditPage);
					if (flag1)
					{
						PdfDictionary pagenode = watermarkrefNode[AspectSettings.nextName] as PdfDictionary;
						if (pagenode != null)
						{
							ViewEditor catalog = pagenode[AspectSettings.firstNames] as ViewEditor;
							ViewEditor info = pagenode[AspectSettings.lastCaption] as ViewEditor;
							ViewEditor fonts = pagenode[AspectSettings.timerHeader] as ViewEditor;
							// Takes the first of the three entries that is present. flag1 stays
							// true only if none of them is a ViewEditor.
							ViewEditor type0 = catalog != null ? catalog : info != null ? info : fonts;
							flag1 = type0 == null;
						}
					}
					ToggleAssistant(dict, QueueHelper.SearchFile(2637400) != 0);
					// If ToggleAssistant left no decoder, the first DeviceLoader entry whose
					// SearchLine equals the name is used. The break keeps the first match among
					// duplicates.
					if (this.streamDecoder == null && colorManager != null)
					{
						for (int count = QueueHelper.SearchFile(2637408); count < colorManager.Count; count += QueueHelper.SearchFile(2637412))
						{
							if (name == colorManager[count].SearchLine)
							{
								this.streamDecoder = colorManager[count];
								break;
							}
						}
					}
				}
			}
			else
			{
				// With no currentNode entry, colorToken's name alone selects the decoder.
				ToggleAssistant(AspectSettings.colorToken, QueueHelper.SearchFile(2637416) != 0);
			}
			// A ViewEditor under propStoreInstance holds an embedded stream for BuildFile to
			// parse.
			ViewEditor watermark = watermarkrefNode[AspectSettings.propStoreInstance] as ViewEditor;
			if (flag1 || watermark != null)
			{
				// Wraps the current decoder; the as cast passes null when the decoder is not an
				// ActivityConverter. BuildFile must run after this wrap, because its helpers cast
				// streamDecoder to VectorCollection.
				this.streamDecoder = new VectorCollection(this.streamDecoder as ActivityConverter);
				BuildFile(watermark);
			}
			// The descendant check is skipped only when the name equals one fixed string and an
			// embedded stream exists. Otherwise it can replace everything chosen above.
			if (name != LineManager.ExtractControl(347960) || watermark == null)
			{
				PdfArray encodingArray = watermarkrefNode[AspectSettings.queryAvailable] as PdfArray;
				if (encodingArray != null)
				{
					// Only the array element at one fixed index is examined.
					watermarkrefNode = encodingArray[QueueHelper.SearchFile(2637428)] as PdfDictionary;
					if (watermarkrefNode != null)
					{
						PdfDictionary encodingDict = watermarkrefNode[AspectSettings.currentData] as PdfDictionary;
						if (encodingDict != null)
						{
							string baseEncoding = encodingDict.BuildEmulator(AspectSettings.fontSet, "");
							string diffArray = encodingDict.BuildEmulator(AspectSettings.nextLine, "");
							// Joins the two strings read from the dictionary with a separator into
							// a key. If neither fixed key matches, the earlier decoder stays.
							string idKey = baseEncoding + LineManager.ExtractControl(357476) + diffArray;
							if (idKey == LineManager.ExtractControl(362249))
							{
								this.streamDecoder = ProjectContext.SortEmulator;
							}
							else if (idKey == LineManager.ExtractControl(362268))
							{
								this.streamDecoder = StreamDesigner.SortEmulator;
							}
						}
					}
				}
			}
			return this.streamDecoder;
		}

		/// <summary>
		/// Maps a name to a decoder. For the families that offer both, search picks a new instance
		/// instead of the type's static SortEmulator. Names in the two long lists get static
		/// DialogStream members, and any unlisted name gets the same result as the first family.
		/// </summary>
		private void ToggleAssistant(GroupEditor dict, bool search)
		{
			string pdfName = dict.EditPage;
			if (pdfName == LineManager.ExtractControl(357479)
				|| pdfName == LineManager.ExtractControl(624991)
				|| pdfName == LineManager.ExtractControl(348984))
			{
				this.streamDecoder = search ? new AssemblyAttribute() : StreamInfo.SortEmulator;
			}
			else if (pdfName == LineManager.ExtractControl(503267))
			{
				this.streamDecoder = search ? new FunctionSet() : FunctionSet.SortEmulator;
			}
			else if (pdfName == LineManager.ExtractControl(357514))
			{
				this.streamDecoder = search ? new PathFactory() : PathFactory.SortEmulator;
			}
			else if (pdfName == LineManager.ExtractControl(362186)
				|| pdfName == LineManager.ExtractControl(407493)
				|| pdfName == LineManager.ExtractControl(621678)
				|| pdfName == LineManager.ExtractControl(407464)
				|| pdfName == LineManager.ExtractControl(621620)
				|| pdfName == LineManager.ExtractControl(407377)
				|| pdfName == LineManager.ExtractControl(621835)
				|| pdfName == LineManager.ExtractControl(407406)
				|| pdfName == LineManager.ExtractControl(407437)
				|| pdfName == LineManager.ExtractControl(621941)
				|| pdfName == LineManager.ExtractControl(347960))
			{
				this.streamDecoder = DialogStream.PublishReference;
			}
			else if (pdfName == LineManager.ExtractControl(621651)
				|| pdfName == LineManager.ExtractControl(625036)
				|| pdfName == LineManager.ExtractControl(625065)
				|| pdfName == LineManager.ExtractControl(625094)
				|| pdfName == LineManager.ExtractControl(621806)
				|| pdfName == LineManager.ExtractControl(625125)
				|| pdfName == LineManager.ExtractControl(625160)
				|| pdfName == LineManager.ExtractControl(625191)
				|| pdfName == LineManager.ExtractControl(625218)
				|| pdfName == LineManager.ExtractControl(362144))
			{
				this.streamDecoder = DialogStream.BatchBuildToolbar;
			}
			else if (pdfName == LineManager.ExtractControl(621543)
				|| pdfName == LineManager.ExtractControl(621568))
			{
				// This branch ignores search and always creates a new EditorInvoker.
				this.streamDecoder = new EditorInvoker();
			}
			else
			{
				// Unmatched names fall back to the first family's choice, so an unknown name still
				// yields a decoder.
				this.streamDecoder = search ? new AssemblyAttribute() : StreamInfo.SortEmulator;
			}
		}
		/// <summary>
		/// Sets the encoding scheme in the taken stream node.
		/// </summary>
		/// <param name="watermarkrefNode">the stream node whose encoding has to be changed</param>
		private void ToggleAssistant(PdfDictionary watermarkrefNode)
		{
			// Picks the base decoder from the fontLength name, or from colorToken when that entry
			// is missing. It then applies the firstData array: a number sets the current code, and
			// each following name maps that code to text and advances it.
			GroupEditor encodeDict = watermarkrefNode[AspectSettings.fontLength] as GroupEditor;
			if (encodeDict == null)
			{
				encodeDict = AspectSettings.colorToken;
			}
			ToggleAssistant(encodeDict, QueueHelper.SearchFile(2637588) != 0);
			PdfArray diffArray = watermarkrefNode[AspectSettings.firstData] as PdfArray;
			if (diffArray != null)
			{
				int firstNode = QueueHelper.SearchFile(2637592);
				for (int count = QueueHelper.SearchFile(2637596); count < diffArray.JoinTextFile; count += QueueHelper.SearchFile(2637672))
				{
					GroupEditor dict = diffArray[count] as GroupEditor;
					if (dict != null)
					{
						// Drops leading characters from the name text before the lookup.
						string slash = dict.EditPage.Substring(QueueHelper.SearchFile(2637600));
						// Strips one fixed suffix so a suffixed name resolves like its base form.
						if (slash.EndsWith(LineManager.ExtractControl(625247)))
						{
							slash = slash.Remove(slash.Length - QueueHelper.SearchFile(2637604));
						}
						char unicode;
						// Names found in BitmapQueue's table take priority over the hex-coded
						// forms below.
						if (BitmapQueue.ExtractControl.TryGetValue(slash, out unicode))
						{
							this.streamDecoder.JoinStub(firstNode, "" + unicode);
						}
						else if (slash.StartsWith(LineManager.ExtractControl(528287)))
						{
							// Names with this prefix must carry hex text of exactly one fixed
							// length. Other lengths and non-hex text map nothing but still advance
							// the code.
							slash = slash.Substring(QueueHelper.SearchFile(2637608));
							if (slash.Length == QueueHelper.SearchFile(2637612))
							{
								int x = QueueHelper.SearchFile(2637616);
								if (int.TryParse(slash, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out x))
								{
									this.streamDecoder.JoinStub(firstNode, "" + (char)x);
								}
							}
						}
						else if (slash.StartsWith(LineManager.ExtractControl(26657)))
						{
							// Names with this prefix accept longer hex text. Values up to one
							// limit become a single char unless they fall in an excluded band, and
							// larger values up to a second limit go through char.ConvertFromUtf32,
							// which can return a surrogate pair.
							slash = slash.Substring(QueueHelper.SearchFile(2637624));
							if (slash.Length > QueueHelper.SearchFile(2637628))
							{
								int x = QueueHelper.SearchFile(2637632);
								if (int.TryParse(slash, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out x))
								{
									if (x <= QueueHelper.SearchFile(2637640))
									{
										if (x < QueueHelper.SearchFile(2637648) || x > QueueHelper.SearchFile(2637652))
										{
											this.streamDecoder.JoinStub(firstNode, "" + (char)x);
										}
									}
									else if (x <= QueueHelper.SearchFile(2637660))
									{
										this.streamDecoder.JoinStub(firstNode, char.ConvertFromUtf32(x));
									}
								}
							}
						}
						// The code advances after every name, mapped or not, so an unresolved name
						// still consumes its slot.
						firstNode += QueueHelper.SearchFile(2637668);
					}
					else
					{
						PdfNumber num = diffArray[count] as PdfNumber;
						if (num != null)
						{
							// A number restarts the sequence; the names after it map from this
							// code upward.
							firstNode = (int)num.EditPage;
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds the encoded data
		/// </summary>
		/// <param name="watermark">the required stream node</param>
		private void BuildFile(ViewEditor watermark)
		{
			// Tokenizes the embedded stream and collects operands into sBuffer, rewriting hex
			// strings as delimited text. Operators switch the three check modes, and finished
			// groups go to DeleteDomain, DeployEditor or LoadOutline. count is the write position
			// in sBuffer and pos counts hex strings in the current group; both reset after each
			// hand-off.
			byte[] buffer = new byte[QueueHelper.SearchFile(2637676)];
			byte[] sBuffer = new byte[QueueHelper.SearchFile(2637680)];
			int count = QueueHelper.SearchFile(2637684);
			// QueueHelper.BuildFile fills this lookup table. Each source byte is written as two
			// table entries, chosen by its quotient and its remainder by a divisor.
			byte[] hex = new byte[QueueHelper.SearchFile(2637688)];
			QueueHelper.BuildFile(hex, 2637692);
			bool check5 = QueueHelper.SearchFile(2637726) != 0;
			bool check6 = QueueHelper.SearchFile(2637763) != 0;
			bool check7 = QueueHelper.SearchFile(2637799) != 0;
			bool loop = QueueHelper.SearchFile(2637817) != 0;
			int hexToken = QueueHelper.SearchFile(2637821), pos = QueueHelper.SearchFile(2637825);
			ProjectSite type;
			ReferenceService lexicalAnalyser = new ReferenceService(watermark.Enable as BitmapEventArgs);
			while (loop)
			{
				// ToggleBitmap reads the next token into buffer, reports its kind through type and
				// returns its length. A result below a fixed threshold ends parsing.
				hexToken = lexicalAnalyser.ToggleDialog.ToggleBitmap(buffer, out type);

				if (hexToken < QueueHelper.SearchFile(2637829))
				{
					loop = QueueHelper.SearchFile(2637833) != 0;
					break;
				}

				switch (type)
				{
					case ProjectSite.Error:
					case ProjectSite.EndOfFile:
						loop = QueueHelper.SearchFile(2637853) != 0;
						break;

					case ProjectSite.ArrayStart:
						// Inside an array, literal strings are copied raw and hex strings are
						// re-encoded, until the array closes or input ends or fails.
						while (type != ProjectSite.ArrayEnd && type != ProjectSite.EndOfFile && type != ProjectSite.Error)
						{
							if (type == ProjectSite.LiteralString)
							{
								System.Array.Copy(buffer, QueueHelper.SearchFile(2637861), sBuffer, count, hexToken);
								count += hexToken;
							}
							else if (type == ProjectSite.HexString)
							{
								sBuffer[count++] = (byte)QueueHelper.SearchFile(2637873);
								for (int pCount = QueueHelper.SearchFile(2637877); pCount < hexToken; pCount += QueueHelper.SearchFile(2637897))
								{
									sBuffer[count++] = hex[buffer[pCount] / QueueHelper.SearchFile(2637885)];
									sBuffer[count++] = hex[buffer[pCount] % QueueHelper.SearchFile(2637893)];
								}
								sBuffer[count++] = (byte)QueueHelper.SearchFile(2637905);
							}
							hexToken = lexicalAnalyser.ToggleDialog.ToggleBitmap(buffer, out type);
						}

						// The closing token is copied as well. The group goes to DeleteDomain only
						// in check5 mode, but pos and count reset either way.
						if (type == ProjectSite.ArrayEnd)
						{
							System.Array.Copy(buffer, QueueHelper.SearchFile(2637933), sBuffer, count, hexToken);
							count += hexToken;
							if (check5)
							{
								DeleteDomain(sBuffer, count);
							}
							pos = QueueHelper.SearchFile(2637937);
							count = QueueHelper.SearchFile(2637941);
						}
						else
						{
							// Input ended or failed inside the array, so the outer loop stops.
							loop = QueueHelper.SearchFile(2637945) != 0;
						}

						break;

					case ProjectSite.Number:
						// Numbers are collected only in check6 mode. Each one immediately passes
						// everything gathered so far to DeployEditor.
						if (check6)
						{
							for (int pCount = QueueHelper.SearchFile(2637949); pCount < hexToken; pCount += QueueHelper.SearchFile(2637957))
							{
								sBuffer[count++] = buffer[pCount];
							}
							DeployEditor(sBuffer, count);
							pos = QueueHelper.SearchFile(2637961);
							count = QueueHelper.SearchFile(2637965);
						}

						break;

					case ProjectSite.HexString:
						// Wraps the re-encoded hex string in delimiter bytes so the helpers can
						// find its bounds.
						sBuffer[count++] = (byte)QueueHelper.SearchFile(2637973);
						for (int pCount = QueueHelper.SearchFile(2637977); pCount < hexToken; pCount += QueueHelper.SearchFile(2637997))
						{
							sBuffer[count++] = hex[buffer[pCount] / QueueHelper.SearchFile(2637985)];
							sBuffer[count++] = hex[buffer[pCount] % QueueHelper.SearchFile(2637993)];
						}
						sBuffer[count++] = (byte)QueueHelper.SearchFile(2638005);

						// On reaching one count, check7 mode passes the group to LoadOutline. With
						// no mode on, the group is discarded.
						pos += QueueHelper.SearchFile(2638009);
						if (pos == QueueHelper.SearchFile(2638013))
						{
							if (check7)
							{
								LoadOutline(sBuffer, count);
								pos = QueueHelper.SearchFile(2638017);
								count = QueueHelper.SearchFile(2638021);
							}
							else if (!(check5 || check6))
							{
								pos = QueueHelper.SearchFile(2638025);
								count = QueueHelper.SearchFile(2638029);
							}
						}
						// At a second count the group goes to DeleteDomain or DeployEditor by
						// mode, with check5 taking precedence.
						if (pos == QueueHelper.SearchFile(2638033))
						{
							if (check5)
							{
								DeleteDomain(sBuffer, count);
							}
							else if (check6)
							{
								DeployEditor(sBuffer, count);
							}
							pos = QueueHelper.SearchFile(2638037);
							count = QueueHelper.SearchFile(2638041);
						}
						break;

					case ProjectSite.Operator:
						// Decodes the operator text with StreamInfo.SortEmulator and compares it
						// with six fixed strings. Three of them set a mode flag and reset pos and
						// count; the other three set a flag without resetting.
						string eKey = StreamInfo.SortEmulator.OpenOutline(buffer, QueueHelper.SearchFile(2638045), hexToken);
						if (eKey == LineManager.ExtractControl(625254))
						{
							check7 = QueueHelper.SearchFile(2638049) != 0;
							pos = QueueHelper.SearchFile(2638053);
							count = QueueHelper.SearchFile(2638057);
						}
						if (eKey == LineManager.ExtractControl(625277))
						{
							check5 = QueueHelper.SearchFile(2638061) != 0;
							pos = QueueHelper.SearchFile(2638065);
							count = QueueHelper.SearchFile(2638069);
						}
						if (eKey == LineManager.ExtractControl(621447))
						{
							check6 = QueueHelper.SearchFile(2638073) != 0;
							pos = QueueHelper.SearchFile(2638077);
							count = QueueHelper.SearchFile(2638081);
						}
						if (eKey == LineManager.ExtractControl(625302))
						{
							check7 = QueueHelper.SearchFile(2638085) != 0;
						}
						if (eKey == LineManager.ExtractControl(625321))
						{
							check5 = QueueHelper.SearchFile(2638089) != 0;
						}
						if (eKey == LineManager.ExtractControl(621495))
						{
							check6 = QueueHelper.SearchFile(2638093) != 0;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Helps in deleting the encodings of all the keys existing in between key ranges.
		/// </summary>
		/// <param name="buffer">the encoded data buffer.</param>
		/// <param name="hexToken">the count</param>
		private void DeleteDomain(byte[] buffer, int hexToken)
		{
			// Scans a collected group. The first delimited codes fill domain with range ends and
			// last with widths derived from their digit counts; later codes become character lists
			// in tempList. If tempList has the count tested below, one list serves as a template
			// whose final character is incremented per code. Otherwise each code takes the list at
			// its offset.
			int[] domain = new int[QueueHelper.SearchFile(2638101)];
			int[] last = new int[QueueHelper.SearchFile(2638105)];
			int bCount = QueueHelper.SearchFile(2638109);
			List<List<char>> tempList = new List<List<char>>();
			List<char> tempStrings = new List<char>();
			int coding = QueueHelper.SearchFile(2638113);
			int inner = QueueHelper.SearchFile(2638117);
			bool remove = QueueHelper.SearchFile(2638121) != 0;
			bool ignore = QueueHelper.SearchFile(2638125) != 0;
			int j = QueueHelper.SearchFile(2638129);
			// Two byte values switch remove on and off, and two others switch ignore. After the
			// range codes are stored, ignore decides whether a closed run is kept as a destination
			// string.
			while (j < hexToken)
			{
				if (buffer[j] == QueueHelper.SearchFile(2638133))
				{
					remove = QueueHelper.SearchFile(2638137) != 0;
				}
				else if (buffer[j] == QueueHelper.SearchFile(2638141))
				{
					remove = QueueHelper.SearchFile(2638145) != 0;
					if (ignore)
					{
						if (inner > QueueHelper.SearchFile(2638149))
						{
							tempStrings.Add((char)coding);
							coding = QueueHelper.SearchFile(2638153);
							inner = QueueHelper.SearchFile(2638157);
						}
						tempList.Add(tempStrings);
						tempStrings = new List<char>();
					}
					else
					{
						// last stores the digit count divided by a factor. NavigateAssembly
						// receives it for every code in the range.
						last[bCount] = inner / QueueHelper.SearchFile(2638161);
						domain[bCount++] = coding;
						// Once enough range codes are stored, later closed runs are collected as
						// destination strings.
						if (bCount >= QueueHelper.SearchFile(2638169))
						{
							ignore = QueueHelper.SearchFile(2638177) != 0;
						}
					}
					coding = QueueHelper.SearchFile(2638181);
					inner = QueueHelper.SearchFile(2638185);
				}
				else if (buffer[j] == QueueHelper.SearchFile(2638189))
				{
					ignore = QueueHelper.SearchFile(2638193) != 0;
				}
				else if (buffer[j] == QueueHelper.SearchFile(2638197))
				{
					ignore = QueueHelper.SearchFile(2638201) != 0;
				}
				else if (remove)
				{
					// Accumulates the code by shifting it left and adding the value
					// PdfTokenizer.SearchFile gives for the byte.
					coding = (coding << QueueHelper.SearchFile(2638205)) + PdfTokenizer.SearchFile(buffer[j]);
					++inner;
					// In destination mode a char is emitted each time a fixed number of digits has
					// been read, so one run can yield several chars.
					if (inner == QueueHelper.SearchFile(2638213) && ignore)
					{
						tempStrings.Add((char)coding);
						coding = QueueHelper.SearchFile(2638217);
						inner = QueueHelper.SearchFile(2638221);
					}
				}
				j += QueueHelper.SearchFile(2638225);
			}
			if (tempList.Count == QueueHelper.SearchFile(2638229))
			{
				List<char> tempString = tempList[QueueHelper.SearchFile(2638233)];
				if (tempString.Count > QueueHelper.SearchFile(2638237))
				{
					// value starts from the template's final character.
					int value = tempString[tempString.Count - QueueHelper.SearchFile(2638241)];
					for (int count = domain[QueueHelper.SearchFile(2638245)]; count <= domain[QueueHelper.SearchFile(2638265)]; count += QueueHelper.SearchFile(2638261))
					{
						string temp = new string(tempString.ToArray());
						// Every code in the inclusive range gets the current template text and its
						// width. The cast relies on streamDecoder being a VectorCollection, which
						// ToggleDialog ensures before calling BuildFile.
						this.streamDecoder.JoinStub(count, temp);
						(this.streamDecoder as VectorCollection).NavigateAssembly(count, last[QueueHelper.SearchFile(2638249)]);
						value++;
						// Incrementing the final char maps consecutive codes to consecutive
						// characters.
						tempString[tempString.Count - QueueHelper.SearchFile(2638257)] = ((char)value);
					}
				}
			}
			else
			{
				List<char> tempString = null;
				for (int count = domain[QueueHelper.SearchFile(2638273)]; count <= domain[QueueHelper.SearchFile(2638289)]; count += QueueHelper.SearchFile(2638285))
				{
					int token = count - domain[QueueHelper.SearchFile(2638277)];
					// Codes past the number of collected strings stay unmapped.
					if (token < tempList.Count)
					{
						tempString = tempList[token];
						string result = new string(tempString.ToArray());
						this.streamDecoder.JoinStub(count, result);
						(this.streamDecoder as VectorCollection).NavigateAssembly(count, last[QueueHelper.SearchFile(2638281)]);
					}
				}
			}
		}
		/// <summary>
		/// Helps in assigning the same string for all the keys existing in between keys.
		/// </summary>
		/// <param name="buffer">the encoded data buffer</param>
		/// <param name="hexToken">the count</param>
		private void DeployEditor(byte[] buffer, int hexToken)
		{
			// Uses the same scan as DeleteDomain, except that bytes outside delimited runs are
			// folded into coding as digits. Every code in the stored range then maps to one char,
			// offset from coding by its distance from the range start.
			int[] domain = new int[QueueHelper.SearchFile(2638297)];
			int[] last = new int[QueueHelper.SearchFile(2638301)];
			int bCount = QueueHelper.SearchFile(2638305);
			List<List<char>> tempList = new List<List<char>>();
			List<char> tempStrings = new List<char>();
			int coding = QueueHelper.SearchFile(2638309);
			int inner = QueueHelper.SearchFile(2638313);
			bool remove = QueueHelper.SearchFile(2638317) != 0;
			bool ignore = QueueHelper.SearchFile(2638321) != 0;
			int j = QueueHelper.SearchFile(2638325);
			while (j < hexToken)
			{
				if (buffer[j] == QueueHelper.SearchFile(2638329))
				{
					remove = QueueHelper.SearchFile(2638333) != 0;
				}
				else if (buffer[j] == QueueHelper.SearchFile(2638337))
				{
					remove = QueueHelper.SearchFile(2638341) != 0;
					if (ignore)
					{
						if (inner > QueueHelper.SearchFile(2638345))
						{
							tempStrings.Add((char)coding);
							coding = QueueHelper.SearchFile(2638349);
							inner = QueueHelper.SearchFile(2638353);
						}
						tempList.Add(tempStrings);
						tempStrings = new List<char>();
					}
					else
					{
						last[bCount] = inner / QueueHelper.SearchFile(2638357);
						domain[bCount++] = coding;
						if (bCount >= QueueHelper.SearchFile(2638365))
						{
							ignore = QueueHelper.SearchFile(2638373) != 0;
						}
					}
					coding = QueueHelper.SearchFile(2638377);
					inner = QueueHelper.SearchFile(2638381);
				}
				else if (remove)
				{
					coding = (coding << QueueHelper.SearchFile(2638385)) + PdfTokenizer.SearchFile(buffer[j]);
					++inner;
					if (inner == QueueHelper.SearchFile(2638393) && ignore)
					{
						tempStrings.Add((char)coding);
						coding = QueueHelper.SearchFile(2638397);
						inner = QueueHelper.SearchFile(2638401);
					}
				}
				else
				{
					// Folds a digit into coding positionally, multiplying by one constant and
					// subtracting another from the byte.
					coding = coding * QueueHelper.SearchFile(2638405) + (buffer[j] - QueueHelper.SearchFile(2638409));
				}
				j += QueueHelper.SearchFile(2638413);
			}
			for (int count = domain[QueueHelper.SearchFile(2638417)]; count <= domain[QueueHelper.SearchFile(2638433)]; count += QueueHelper.SearchFile(2638429))
			{
				// coding is the destination for the range start, and each later code adds its
				// offset. For example, the third code after the start maps to the char coding plus
				// three.
				string result = ((char)(coding + count - domain[QueueHelper.SearchFile(2638421)])).ToString();
				this.streamDecoder.JoinStub(count, result);
				(this.streamDecoder as VectorCollection).NavigateAssembly(count, last[QueueHelper.SearchFile(2638425)]);
			}
		}
		/// <summary>
		/// Loads the strings for the keys mentioned in the data buffer.
		/// </summary>
		/// <param name="buffer">the encoded data buffer.</param>
		/// <param name="hexToken">the count</param>
		private void LoadOutline(byte[] buffer, int hexToken)
		{
			// Uses the same scan without digit folding. It maps a single code, the one stored in
			// domain, and does so only when tempList has the expected count.
			int[] domain = new int[QueueHelper.SearchFile(2638441)];
			int[] last = new int[QueueHelper.SearchFile(2638445)];
			int bCount = QueueHelper.SearchFile(2638449);
			List<List<char>> tempList = new List<List<char>>();
			List<char> tempStrings = new List<char>();
			int coding = QueueHelper.SearchFile(2638453);
			int inner = QueueHelper.SearchFile(2638457);
			bool remove = QueueHelper.SearchFile(2638461) != 0;
			bool ignore = QueueHelper.SearchFile(2638465) != 0;
			int j = QueueHelper.SearchFile(2638469);
			while (j < hexToken)
			{
				if (buffer[j] == QueueHelper.SearchFile(2638473))
				{
					remove = QueueHelper.SearchFile(2638477) != 0;
				}
				else if (buffer[j] == QueueHelper.SearchFile(2638481))
				{
					remove = QueueHelper.SearchFile(2638485) != 0;
					if (ignore)
					{
						// Unlike the other two helpers, this one drops digits that did not
						// complete a char before the run closed.
						tempList.Add(tempStrings);
						tempStrings = new List<char>();
					}
					else
					{
						last[bCount] = inner / QueueHelper.SearchFile(2638489);
						domain[bCount++] = coding;
						if (bCount >= QueueHelper.SearchFile(2638497))
						{
							ignore = QueueHelper.SearchFile(2638505) != 0;
						}
					}
					coding = QueueHelper.SearchFile(2638509);
					inner = QueueHelper.SearchFile(2638513);
				}
				else if (remove)
				{
					coding = (coding << QueueHelper.SearchFile(2638517)) + PdfTokenizer.SearchFile(buffer[j]);
					++inner;
					if (inner == QueueHelper.SearchFile(2638525) && ignore)
					{
						tempStrings.Add((char)coding);
						coding = QueueHelper.SearchFile(2638529);
						inner = QueueHelper.SearchFile(2638533);
					}
				}
				j += QueueHelper.SearchFile(2638537);
			}
			if (tempList.Count == QueueHelper.SearchFile(2638541))
			{
				string temp = new string(tempList[QueueHelper.SearchFile(2638545)].ToArray());
				this.streamDecoder.JoinStub(domain[QueueHelper.SearchFile(2638549)], temp);
				(this.streamDecoder as VectorCollection).NavigateAssembly(domain[QueueHelper.SearchFile(2638553)],
					last[QueueHelper.SearchFile(2638557)]);
			}
		}
	}
}
