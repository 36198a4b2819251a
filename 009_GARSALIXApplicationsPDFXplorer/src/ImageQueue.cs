/*
 * Forms the abstract base of the objects CopyComponent creates, choosing the subclass from two
 * keys of a MethodStack context. The constructor sets a random six-character name and default
 * settings. CheckMenuItem escapes a string with DisconnectBitmap, may substitute a spacing value
 * computed from its width through ReplaceWindow, wraps it in fixed delimiters and encodes it.
 * ClearPage uses the same width measure to find how many characters fit a given width.
 * HideSelection writes a table of integer keys and code values into a stream in blocks of at most
 * 121.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer {
	public abstract partial class ImageQueue {
		/// <summary>
		/// Random identifier generator.
		/// </summary>
		protected string rootName = null;
		private double propStoreCount;
		protected QueueSite syncObjectEnabled;
		protected DockingPaneDesigner activeCancel;
		protected MethodStack outputHandle;

		internal ImageQueue() {
			ReplaceDevice = (OptionsSet)FileStream.ProcessOutline(1369273);

			// Bytes 0 and 8 of a new GUID are folded into the seed together with
			// Environment.TickCount, so instances created within the same tick usually get
			// different sequences.
			byte[] value = Guid.NewGuid().ToByteArray();
			int count = 0;

			for(int j = 0; j < value.Length; j += 8)
				count += value[j] * (1 << 56 - j);

			Random rndNumber = new Random(Environment.TickCount + count);
			// Each Next(n) + base gives a code from base to base + n - 1; for example, Next(20) +
			// 60 gives 60 to 79. The six codes are then cast to characters.
			int i = rndNumber.Next(20) + 60;
			int k = rndNumber.Next(9) + 57;
			int l = rndNumber.Next(15) + 65;
			int m = rndNumber.Next(31) + 95;
			int n = rndNumber.Next(21) + 75;
			int o = rndNumber.Next(17) + 69;

			rootName = string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(402898), (char)i, (char)k, (char)l, (char)m, (char)n, (char)o);
			SaveToolbox = FileStream.AllocateMenu(1369377);
		}

		private OptionsSet managerID;
		public OptionsSet ReplaceDevice {
			get { return managerID; }
			set { managerID = value; }
		}

		public double SaveToolbox {
			get { return propStoreCount; }
			set { propStoreCount = value; }
		}

		internal QueueSite JoinDialog {
			get { return syncObjectEnabled; }
			set { syncObjectEnabled = value; }
		}

		public DockingPaneDesigner BuildDialog {
			get { return activeCancel; }
		}

		public MethodStack ConnectView {
			get { return outputHandle; }
		}

		internal virtual bool QuoteServer {
			get { return false; }
		}

		internal virtual bool RegisterSymbol {
			get { return false; }
		}

		internal string ListFunction {
			get {
				string info = ClearOptions;
				// When the marker's position passes the threshold check, the text before the
				// marker and a fixed-length run from its start are replaced by a fixed prefix;
				// otherwise the ClearOptions text is returned unchanged.
				int i = info.IndexOf(DeploymentProvider.FindCondition(342485));

				if(i >= FileStream.ProcessOutline(1368754)) {
					info = DeploymentProvider.FindCondition(2002) + info.Substring(i + FileStream.ProcessOutline(1368762));
				}

				return info;
			}
		}

		internal string ClearOptions {
			get { return outputHandle.ClearProject(DeploymentProvider.FindCondition(401874), ""); }
		}

		internal virtual double EnableCommand {
			get { return FileStream.AllocateMenu(1368766); }
		}

		internal virtual double NavigateOptions {
			get { return FileStream.AllocateMenu(1368774); }
		}

		public virtual byte[] InsertGroup(string value) {
			if(value == null) {
				throw new ArgumentNullException("value");
			}

			// The SortToolbar result is returned without its first byte, so a 5-byte result gives
			// the caller bytes 1 to 4. An empty result would make the new array size -1, and the
			// allocation would throw.
			byte[] temp = SortToolbar(value, true);
			byte[] buffer = new byte[temp.Length - 1];

			Array.Copy(temp, 1, buffer, 0, buffer.Length);

			return buffer;
		}

		internal virtual bool EditDockingPane {
			get { return false; }
		}

		internal virtual byte[] SortToolbar(string value, bool m) {
			return null;
		}

		internal virtual byte[] CheckMenuItem(string value, double score, bool parseToken) {
			// numLine counts matches of one character at the positions the loop visits. It is
			// taken before escaping, so text that DisconnectBitmap adds does not change the count.
			int numLine = FileStream.ProcessOutline(1368802);

			for(int i = FileStream.ProcessOutline(1368806); i < value.Length; i += FileStream.ProcessOutline(1368818)) {
				if(value[i] == FileStream.ProcessOutline(1368810))
					numLine += FileStream.ProcessOutline(1368814);
			}

			// Escaping runs before the delimiters are added at the end, so any copies of those
			// delimiter strings inside the input are replaced and only the added pair remains.
			value = DisconnectBitmap(value);

			double defCellSize = FileStream.AllocateMenu(1368822);

			if(numLine > FileStream.ProcessOutline(1368830)) {
				// The spacing is factor * (score - escaped width) / numLine / OrderAssembly. For
				// example, score 100, width 40, numLine 3 and OrderAssembly 2 give factor * 10. An
				// OrderAssembly of 0 gives infinity or NaN instead of throwing.
				defCellSize = FileStream.AllocateMenu(1368834) * (score - ReplaceWindow(value)) / numLine / OrderAssembly;

				string cellSize = string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(401966), defCellSize);

				value = value.Replace(DeploymentProvider.FindCondition(1317), cellSize);
			}

			value = DeploymentProvider.FindCondition(364037) + value + DeploymentProvider.FindCondition(344609);

			return ActivityToken.SaveClient.LoadDrive(value);
		}

		internal virtual string DisconnectBitmap(string source) {
			// The replacements run in order on one buffer, so a later pattern can also match text
			// that an earlier replacement produced.
			StringBuilder output = new StringBuilder(source);

			output.Replace(DeploymentProvider.FindCondition(401999), DeploymentProvider.FindCondition(402002));
			output.Replace(DeploymentProvider.FindCondition(28912), DeploymentProvider.FindCondition(402007));
			output.Replace(DeploymentProvider.FindCondition(402012), DeploymentProvider.FindCondition(402015));
			output.Replace(DeploymentProvider.FindCondition(342633), DeploymentProvider.FindCondition(402020));
			output.Replace(DeploymentProvider.FindCondition(402025), DeploymentProvider.FindCondition(402028));
			output.Replace(DeploymentProvider.FindCondition(402033), DeploymentProvider.FindCondition(402036));
			output.Replace(DeploymentProvider.FindCondition(364037), DeploymentProvider.FindCondition(402041));
			output.Replace(DeploymentProvider.FindCondition(344609), DeploymentProvider.FindCondition(402046));

			return output.ToString();
		}

		internal virtual void IncreaseStub(string contentSync) {
		}

		protected internal virtual int ClearPage(string input, double maxWidth, ConnectionSet dockingPane) {
			int lastIndex;
			// Full number of caracters in "input" before cutting
			int globalIndex = 0;

			int i;
			// Full number of caracters in "input" that are at the beginning of "input" and that are wrapping caracters
			int wIndex = 0;

			// Size in pixel of the string "input"
			double width = FileStream.AllocateMenu(1368862);

			char[] wSpaces = new char[] { (char)32 };
			char[] wIndexArray = new char[] { (char)10, (char)13 };

			string strToWrap;

			// When AddPage holds its default value, leading spaces count as content. Otherwise
			// they are trimmed, and their count, wIndex, is added back to the result.
			if(dockingPane.AddPage == default(ObjectCollection)) {
				strToWrap = input;
			}
			else {
				strToWrap = input.TrimStart(wSpaces);
				wIndex = input.Length - strToWrap.Length;
			}

			bool search = true;
			bool firstLine = true;

			while(search) {
				// Each pass takes the text up to the next CR or LF. A break at index 1 keeps the
				// loop going, while a break at index 0 or after index 1 ends the loop after this
				// piece.
				lastIndex = strToWrap.IndexOfAny(wIndexArray);

				string wrapper, current;

				if(lastIndex >= 0) {
					if(lastIndex == 1) {
						i = 1;

						// With a break at index 1, the piece grows to two characters only when the
						// first character has code 49 and the second is CR; otherwise it is just
						// the first character.
						if(strToWrap[0] == 49 && strToWrap.Length > 1)
							wrapper = ((strToWrap[1] == 13) ? 1 : 0).ToString();
						else
							wrapper = "0";

						if(byte.Parse(wrapper) != 0)
							i = 2;

						search = true;
					}
					else {
						i = lastIndex;
						search = false;
					}

					current = strToWrap.Substring(0, i);
					strToWrap = strToWrap.Substring(i);
				}
				else {
					current = strToWrap;
					i = current.Length;
					strToWrap = "";
					search = false;
				}

				double currentWidth = ReplaceWindow(current);

				// While more pieces follow, a piece that would push the total past maxWidth stops
				// the loop without being counted, unless it is the first piece.
				if((search == true && width + currentWidth > maxWidth) && (firstLine == false))
					break;

				width += currentWidth;
				globalIndex += i;

				// Only a first piece that ends at a break at index 1 reaches this check. If that
				// piece alone is wider than maxWidth, LoadDrive decides between counting the
				// characters that fit one by one and returning the negated length.
				if(search & firstLine) {
					firstLine = false;

					if(currentWidth > maxWidth) {
						if(dockingPane.LoadDrive) {
							double widthOfAlreadyParsedPart = FileStream.AllocateMenu(1368981);
							double tempCharSize = FileStream.AllocateMenu(1368989);

							globalIndex = 0;

							// The loop leaves globalIndex at the number of leading characters
							// whose summed widths stay within maxWidth. For example, widths 3, 4
							// and 5 with maxWidth 8 give 2.
							for(globalIndex = 0; globalIndex < current.Length; globalIndex++) {
								tempCharSize = ReplaceWindow(current[globalIndex].ToString());

								if(widthOfAlreadyParsedPart + tempCharSize > maxWidth) {
									break;
								}

								widthOfAlreadyParsedPart += tempCharSize;
							}
						}
						else {
							globalIndex = -globalIndex;
						}

						break;
					}
				}

				// The loop also ends after a piece ending in LF, after a piece ending in CR when
				// the ProcessOutline lookup for that case is nonzero, or when no text remains.
				if((current != "" && (current[current.Length - 1] == 13 ? FileStream.ProcessOutline(1369029) : current[current.Length - 1] == 10 ? 1 : 0) != 0) || strToWrap == "") {
					break;
				}
			}

			// Example: with AddPage not at its default, "  abc" is trimmed to "abc" (wIndex 2) and
			// taken whole as one 3-character piece, so the method returns 5.
			return globalIndex + wIndex;
		}

		public double OrderAssembly {
			get { return captionToken; }
			set { captionToken = value; }
		}
		private double captionToken;


		public virtual bool ListDatabase {
			get { return messageMap; }
			set { messageMap = value; }
		}
		protected bool messageMap;


		public virtual bool AttachWindow {
			get { return valuesCount; }
			set { valuesCount = value; }
		}
		protected bool valuesCount;

		public bool DetachBookmark {
			get { return queryHeader; }
			set { queryHeader = value; }
		}
		private bool queryHeader;


		public bool DeployFile {
			get { return propStoreAvailable; }
			set { propStoreAvailable = value; }
		}
		private bool propStoreAvailable;

		public double CloseCondition {
			get { return currentColor; }
			set { currentColor = value; }
		}
		private double currentColor;

		/// <summary>
		/// The base version returns the same constant for every character.
		/// </summary>
		public virtual double SaveClient(char inputByte) {
			return FileStream.AllocateMenu(1369101);
		}

		internal static ImageQueue CopyComponent(MethodStack context) {
			ImageQueue encoder = null;
			string ns = context.ClearProject(DeploymentProvider.FindCondition(2322), "");
			string resType = context.ClearProject(DeploymentProvider.FindCondition(401874), "");

			if(ns == DeploymentProvider.FindCondition(20988)) {
				MethodStack element = context[ActivitySite.parentKeywords] as MethodStack;

				// If there is no MethodStack under parentKeywords, the context gets a PluginTree,
				// and cancelID is given a default value when it has no entry.
				if(element == null) {
					encoder = new PluginTree(context);

					if(context[ActivitySite.cancelID] == null)
						context[ActivitySite.cancelID] = ActivitySite.pathInstance;
				}
				else {
					int index = Array.IndexOf(MenuOptions.wrapperSet, resType);

					// ConditionProvider is chosen only when resType is listed in
					// MenuOptions.wrapperSet and a handlerList entry exists; otherwise PluginTree
					// is chosen.
					if(index == -1 || context[ActivitySite.handlerList] == null) {
						encoder = new PluginTree(context);
					}
					else {
						encoder = new ConditionProvider(context);
					}
				}
			}
			else if(ns == DeploymentProvider.FindCondition(21100)) {
				encoder = new ActivitySet(context, true);
			}
			else if(ns == DeploymentProvider.FindCondition(343422)) {
				// A match at any position, including position 0, is counted.
				if(Array.IndexOf(PackageCollection.wrapperSet, resType) >= 0) {
					encoder = new ToolbarSerializer(context);
				}
				else {
					// Otherwise, one element of a list stored under another key supplies a second
					// namespace value, which chooses between ActivitySet and TreeNodeDesigner.
					// With no list, encoder stays null.
					AspectFactory newDNList = context.ClearPath(DeploymentProvider.FindCondition(402051), null);

					if(newDNList != null) {
						MethodStack parent = newDNList[FileStream.ProcessOutline(1369125)] as MethodStack;

						ns = parent.ClearProject(DeploymentProvider.FindCondition(2322), "");

						if(ns == DeploymentProvider.FindCondition(21119))
							encoder = new ActivitySet(context, true);
						else
							encoder = new TreeNodeDesigner(context);
					}
				}
			}
			// Null is returned when ns matches none of the three compared values, or when the
			// third branch finds no list.
			return encoder;
		}

		internal static BookmarkStack HideSelection(Dictionary<int, int[]> regions) {
			// One 512-byte buffer is reused throughout: each string piece is encoded into it and
			// written to the stream straight away.
			byte[] data = new byte[512];

			DiskContext strm = new DiskContext();

			string str = DeploymentProvider.FindCondition(402084);
			int length = ActivityToken.SaveClient.LoadDrive(str, data, 0);

			strm.Write(data, 0, length);

			str = DeploymentProvider.FindCondition(402448);
			length = ActivityToken.SaveClient.LoadDrive(str, data, 0);
			strm.Write(data, 0, length);

			// Entries are written in blocks of at most 121, each with its entry count before it
			// and a block end after it; 250 entries give blocks of 121, 121 and 8. With no
			// entries, neither a header nor an end is written.
			int regionNum = regions.Count;

			if(regionNum > 0) {
				int maxRgnPerPage = Math.Min(regionNum, 121);
				int count = maxRgnPerPage;

				str = maxRgnPerPage.ToString() + DeploymentProvider.FindCondition(402555);
				length = ActivityToken.SaveClient.LoadDrive(str, data, 0);
				strm.Write(data, 0, length);

				foreach(KeyValuePair<int, int[]> pair in regions) {
					if(pair.Value.Length == 1) {
						// A value up to 0xFFFF is written as one number. Larger values are split
						// by ConvertFromUtf32 into a UTF-16 surrogate pair and written as two
						// numbers, so 0x1F600 becomes 0xD83D and 0xDE00; values that are not valid
						// code points make it throw.
						if(pair.Value[0] <= 0xFFFF)
							str = string.Format(DeploymentProvider.FindCondition(402582), pair.Key, pair.Value[0]);
						else {
							string ch = char.ConvertFromUtf32(pair.Value[0]);

							str = string.Format(DeploymentProvider.FindCondition(402623), pair.Key, (int)ch[0], (int)ch[1]);
						}
					}
					else {
						// Several values for one key are written between an opening piece and a
						// closing piece, with each value formatted together with the key.
						str = string.Format(DeploymentProvider.FindCondition(402678), pair.Key);

						for(int i = 0; i < pair.Value.Length; i++) {
							if(pair.Value[i] <= 0xFFFF)
								str += string.Format(DeploymentProvider.FindCondition(402701), pair.Key, pair.Value[i]);
							else {
								string ch = char.ConvertFromUtf32(pair.Value[i]);

								str += string.Format(DeploymentProvider.FindCondition(402716), pair.Key, (int)ch[0], (int)ch[1]);
							}
						}

						str += DeploymentProvider.FindCondition(402747);
					}

					length = ActivityToken.SaveClient.LoadDrive(str, data, 0);
					strm.Write(data, 0, length);

					maxRgnPerPage--;

					// When the current block is full, the block end is written. If entries remain,
					// the next header follows with min(remaining, 121).
					if(maxRgnPerPage == 0) {
						length = ActivityToken.SaveClient.LoadDrive(DeploymentProvider.FindCondition(402752), data, 0);
						strm.Write(data, 0, length);

						regionNum -= count;

						if(regionNum > 0) {
							maxRgnPerPage = Math.Min(regionNum, 121);
							count = maxRgnPerPage;

							str = maxRgnPerPage.ToString() + DeploymentProvider.FindCondition(402555);
							length = ActivityToken.SaveClient.LoadDrive(str, data, 0);
							strm.Write(data, 0, length);
						}
					}
				}
			}

			str = DeploymentProvider.FindCondition(402773);
			length = ActivityToken.SaveClient.LoadDrive(str, data, 0);
			strm.Write(data, 0, length);

			BookmarkStack result = new BookmarkStack();
			// The stream is wrapped by PathEditor.AddPage and stored in the returned BookmarkStack
			// along with one fixed key/value entry.
			result[ActivitySite.lineID] = ActivitySite.activeUri;
			result.DisposeProcess = PathEditor.AddPage(strm);

			return result;
		}
	}
}
