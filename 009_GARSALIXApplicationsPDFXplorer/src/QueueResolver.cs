/*
 * ViewSettings that keeps its state in the UnregisterPage dictionary. That state is a string list
 * mirrored into an array entry, a text value inside a nested AddinStack, and several flags plus a
 * four-way choice packed into one integer. Each flag getter reads the integer through CopyIcon
 * with an AspectSettings fallback and tests a masked value. Each setter reads it the same way and
 * changes it with OR or AND rather than replacing it. It then writes the whole value back as a
 * LineTable under fontSet.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
	public class QueueResolver : ViewSettings {
		protected List<string> parentPath;

		public QueueResolver() {
			UnregisterPage[ConfigDictionary.optionsPosition] = (IconSet)ConfigDictionary.childHandler;
			this.parentPath = new List<string>();
			// The type tag is written first. BuildStub and ListPartition then apply their defaults
			// to the flags integer.
			this.BuildStub = AspectSettings.DisposeTreeNode(58938) != 0;
			this.ListPartition = (PcitureHelper)AspectSettings.DisposeTreeNode(58942);
		}

		internal QueueResolver(AddinStack nextValues)
			: base(nextValues) {
			this.parentPath = new List<string>();
			// Reads the same array entry as DockingPaneList: AddinCollection items become strings,
			// other items are skipped, and no array leaves the list empty.
			AspectStack keywordsToken = nextValues.ViewWindow(TextFileSerializer.ShowBuilder(343612),null);
			if(keywordsToken != null) {
				for(int addressPosition = AspectSettings.DisposeTreeNode(58946); addressPosition < keywordsToken.FindForm; addressPosition += AspectSettings.DisposeTreeNode(58950)) {
					AddinCollection parentValues = keywordsToken.DisposePage(addressPosition) as AddinCollection;
					if(parentValues != null) {
						parentPath.Add(parentValues.CheckOutline);
					}
				}
			}
		}


		public string HideBitmap {
			get {
				// Looks inside the nested AddinStack when rootCaption holds one, and otherwise in
				// the top-level dictionary. An empty string is passed as the default.
				string nextValues = "";
				AddinStack keywordsToken = UnregisterPage[ConfigDictionary.rootCaption] as AddinStack;
				if(keywordsToken != null) {
					nextValues = keywordsToken.GenerateDrive(TextFileSerializer.ShowBuilder(2015),"");
				} else {
					nextValues = UnregisterPage.GenerateDrive(TextFileSerializer.ShowBuilder(2015),"");
				}
				return nextValues;
			}
			set {
				AddinStack nextValues = UnregisterPage[ConfigDictionary.rootCaption] as AddinStack;
				// The nested stack is created on first write and tagged with a type entry before
				// the text goes in. Later writes reuse it and only replace the text.
				if(nextValues == null) {
					nextValues = new AddinStack();
					nextValues[ConfigDictionary.syncObjectAvailable] = (IconSet)ConfigDictionary.syncObjectID;
					UnregisterPage[ConfigDictionary.rootCaption] = (IconSet)nextValues;
				}
				nextValues[ConfigDictionary.rootCaption] = (IconSet)new AddinCollection(value);
			}
		}


		public PcitureHelper ListPartition {
			get {
				PcitureHelper nextValues = (PcitureHelper)AspectSettings.DisposeTreeNode(58610);
				int keywordsToken = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58614));
				// The masks are tested in order and the first match picks the value. The last
				// constant serves when none match.
				if((keywordsToken & AspectSettings.DisposeTreeNode(58618)) == AspectSettings.DisposeTreeNode(58622)) {
					nextValues = (PcitureHelper)AspectSettings.DisposeTreeNode(58626);
				} else {
					if((keywordsToken & AspectSettings.DisposeTreeNode(58630)) == AspectSettings.DisposeTreeNode(58634)) {
						nextValues = (PcitureHelper)AspectSettings.DisposeTreeNode(58638);
					} else {
						if((keywordsToken & AspectSettings.DisposeTreeNode(58642)) == AspectSettings.DisposeTreeNode(58646)) {
							nextValues = (PcitureHelper)AspectSettings.DisposeTreeNode(58650);
						} else {
							nextValues = (PcitureHelper)AspectSettings.DisposeTreeNode(58654);
						}
					}
				}
				return nextValues;
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58658));
				// Each case applies three mask steps. The keywordsToken case only ANDs; each other
				// case ORs in one value and ANDs the other two. A value outside the four cases
				// writes the integer back unchanged.
				switch(value) {
					case PcitureHelper.keywordsToken:
						nextValues &= AspectSettings.DisposeTreeNode(58662);
						nextValues &= AspectSettings.DisposeTreeNode(58666);
						nextValues &= AspectSettings.DisposeTreeNode(58670);
						break;
					case PcitureHelper.nextValues:
						nextValues |= AspectSettings.DisposeTreeNode(58674);
						nextValues &= AspectSettings.DisposeTreeNode(58678);
						nextValues &= AspectSettings.DisposeTreeNode(58682);
						break;
					case PcitureHelper.outputCache:
						nextValues &= AspectSettings.DisposeTreeNode(58686);
						nextValues &= AspectSettings.DisposeTreeNode(58690);
						nextValues |= AspectSettings.DisposeTreeNode(58694);
						break;
					case PcitureHelper.addressPosition:
						nextValues &= AspectSettings.DisposeTreeNode(58698);
						nextValues |= AspectSettings.DisposeTreeNode(58702);
						nextValues &= AspectSettings.DisposeTreeNode(58706);
						break;
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}

		public List<string> CloseBuilder {
			get {
				return parentPath;
			}
			set {
				// Null clears the array entry but keeps the current list. Otherwise the list is
				// stored by reference, and the array is rebuilt from it only if the entry already
				// holds an AspectStack. Unlike DockingPaneList, no array is created here.
				if(value == null) {
					UnregisterPage[ConfigDictionary.childVersion] = (IconSet)null;
				} else {
					this.parentPath = value;
					AspectStack nextValues = UnregisterPage[ConfigDictionary.childVersion] as AspectStack;
					if(nextValues != null) {
						nextValues.ClosePage();
						for(int keywordsToken = AspectSettings.DisposeTreeNode(58710); keywordsToken < parentPath.Count; keywordsToken += AspectSettings.DisposeTreeNode(58714)) {
							AddinCollection addressPosition = new AddinCollection(parentPath[keywordsToken]);
							nextValues.DisposeActivity(addressPosition);
						}
					}
				}
			}
		}

		public bool BuildStub {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58718));
				// The mask test becomes 1 or 0, and that result is compared with a further
				// AspectSettings value.
				return ((nextValues & AspectSettings.DisposeTreeNode(58722)) == AspectSettings.DisposeTreeNode(58726) ? 1 : 0) == AspectSettings.DisposeTreeNode(58730);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58734));
				// Polarity is the reverse of the other flags: true ANDs a mask in and false ORs
				// one in.
				if(value) {
					nextValues &= AspectSettings.DisposeTreeNode(58738);
				} else {
					nextValues |= AspectSettings.DisposeTreeNode(58742);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool UncheckDomain {
			get {
				// Same pattern as the flags below: true when the masked integer equals the
				// expected value. The setter ORs for true and ANDs for false.
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58746));
				return (nextValues & AspectSettings.DisposeTreeNode(58750)) == AspectSettings.DisposeTreeNode(58754);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58758));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58762);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58766);
				}
				// The new LineTable replaces the fontSet entry, carrying the integer as a double.
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool SortPage {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58770));
				return (nextValues & AspectSettings.DisposeTreeNode(58774)) == AspectSettings.DisposeTreeNode(58778);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58782));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58786);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58790);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool ExitPlugin {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58794));
				return (nextValues & AspectSettings.DisposeTreeNode(58798)) == AspectSettings.DisposeTreeNode(58802);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58806));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58810);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58814);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool AllocateProject {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58818));
				return (nextValues & AspectSettings.DisposeTreeNode(58822)) == AspectSettings.DisposeTreeNode(58826);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58830));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58834);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58838);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}

		public bool DisconnectEmulator {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58842));
				return (nextValues & AspectSettings.DisposeTreeNode(58846)) == AspectSettings.DisposeTreeNode(58850);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58854));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58858);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58862);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool TogglePciture {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58866));
				return (nextValues & AspectSettings.DisposeTreeNode(58870)) == AspectSettings.DisposeTreeNode(58874);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58878));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58882);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58886);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool ConnectConnection {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58890));
				return (nextValues & AspectSettings.DisposeTreeNode(58894)) == AspectSettings.DisposeTreeNode(58898);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58902));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58906);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58910);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


		public bool ResolveStub {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58914));
				return (nextValues & AspectSettings.DisposeTreeNode(58918)) == AspectSettings.DisposeTreeNode(58922);
			}
			set {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58926));
				if(value) {
					nextValues |= AspectSettings.DisposeTreeNode(58930);
				} else {
					nextValues &= AspectSettings.DisposeTreeNode(58934);
				}
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}


	}
}
