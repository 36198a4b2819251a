/*
 * Keeps one element's settings in the PrintProject dictionary inherited from DriveHelper, rebuilds
 * a generated drawing stream from those settings, and writes and reads the same settings as XML.
 * Three cached objects mirror dictionary entries: a ViewSettings, a ProcessFactory and a
 * SelectionLayout. The two constructors fill them either from defaults or from an existing
 * AddinStack. When set to a non-null value, BuildEmulator and GenerateServer clear each other.
 * Changes to the layout or to ViewMenuItem call CheckOutline, which stores the result under the
 * firstNode key. The XML writers and OpenMenu, with its two private readers, use matching element
 * and attribute names.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ImageCollection : DriveHelper
	{
		/// <summary>
		/// Cached wrapper of the dictionary entry under rootName; it is exposed through
		/// BuildEmulator and is cleared whenever GenerateServer receives a non-null value.
		/// </summary>
		private ViewSettings generatorAvailable;
		/// <summary>
		/// Cached wrapper of the addressInstance entry; it is exposed through GenerateServer and is
		/// cleared whenever BuildEmulator receives a non-null value.
		/// </summary>
		private ProcessFactory activeNode;
		/// <summary>
		/// Layout settings that CheckOutline reads for scale, mode and extra operands; when this is
		/// null, CheckOutline falls back to the cancelLength entry.
		/// </summary>
		private SelectionLayout activeUri;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageCollection"/> class.
		/// </summary>
		public ImageCollection() : base()
		{
			// A new instance starts with fixed dictionary entries and a two-element AspectStack of
			// zeros under containerCount, and is marked New rather than Loaded.
			this.PrintProject[ConfigDictionary.filterPosition] = ConfigDictionary.urlID;
			this.PrintProject[ConfigDictionary.keywordsList] = ConfigDictionary.captionSet;
			this.PrintProject[ConfigDictionary.containerCount] = new AspectStack(new double[] { 0.0, 0.0 });
			this.firstValues = AspectContext.New;
		}

		/// <summary>
		/// Wraps an existing dictionary, so each cached object is built only when its entry is
		/// present and has the expected type; a missing or mismatched entry leaves the field null.
		/// </summary>
		internal ImageCollection(AddinStack definitionToken) : base(definitionToken)
		{
			var hours = this.PrintProject[ConfigDictionary.rootName] as AddinStack;
			if (hours != null)
			{
				this.generatorAvailable = ViewSettings.FormatSelection(hours);
			}

			// The addressInstance entry can hold one of three shapes, tried in order: an
			// AspectStack, an AddinCollection or an ActivitySettings.
			var nanosecond = this.PrintProject[ConfigDictionary.addressInstance] as AspectStack;
			if (nanosecond != null)
			{
				// The type of the array's first item selects the wrapper: a LineTable first item
				// gives a ToolboxProvider, and anything else gives a VectorScope.
				if (nanosecond[0] is LineTable)
				{
					this.activeNode = new ToolboxProvider(nanosecond);
				}
				else
				{
					this.activeNode = new VectorScope(nanosecond);
				}
			}
			else
			{
				// The two reference-like shapes are both wrapped in a DirectoryHelper, which keeps
				// the raw object in FormatSelection, and GenerateServer's setter writes it back
				// from there.
				var attribute = this.PrintProject[ConfigDictionary.addressInstance] as AddinCollection;
				if (attribute != null)
				{
					this.activeNode = new DirectoryHelper();
					(this.activeNode as DirectoryHelper).FormatSelection = attribute;
				}
				else
				{
					var value = this.PrintProject[ConfigDictionary.addressInstance] as ActivitySettings;
					if (value != null)
					{
						this.activeNode = new DirectoryHelper();
						(this.activeNode as DirectoryHelper).FormatSelection = value;
					}
				}
			}

			var schedule = this.PrintProject[ConfigDictionary.outputCount] as AddinStack;
			if (schedule != null)
			{
				this.activeUri = new SelectionLayout(schedule);
				// The layout holds a back reference to this element.
				this.activeUri.DetachView = this;
			}

			// Marks the instance as built from existing data, unlike the parameterless
			// constructor, which uses New.
			this.firstValues = AspectContext.Loaded;
		}

		/// <summary>
		/// Setting a new non-null value takes precedence over any process settings: the value is
		/// stored under rootName, and addressInstance and the cached ProcessFactory are cleared.
		/// Assigning the same reference does nothing.
		/// </summary>
		public ViewSettings BuildEmulator
		{
			get { return this.generatorAvailable; }
			set
			{
				if (this.generatorAvailable != value)
				{
					this.generatorAvailable = value;
					if (this.generatorAvailable != null)
					{
						this.PrintProject[ConfigDictionary.rootName] = this.generatorAvailable.UnregisterPage;
						// The cached field is cleared directly rather than through GenerateServer,
						// so that setter's side effects do not run here.
						this.PrintProject[ConfigDictionary.addressInstance] = null;
						this.activeNode = null;
					}
					else
					{
						this.PrintProject[ConfigDictionary.rootName] = null;
					}
				}
			}
		}

		/// <summary>
		/// Mirror of BuildEmulator: a non-null value is written under addressInstance, and rootName
		/// and the cached ViewSettings are cleared. Setting null removes only the addressInstance
		/// value.
		/// </summary>
		public ProcessFactory GenerateServer
		{
			get { return this.activeNode; }
			set
			{
				if (this.activeNode != value)
				{
					this.activeNode = value;
					if (this.activeNode == null)
					{
						this.PrintProject[ConfigDictionary.addressInstance] = null;
					}
					else
					{
						// An UnregisterPage of 0 marks the DirectoryHelper case, whose raw object
						// is stored as it is; the other wrappers store their PublishPciture value.
						if (this.activeNode.UnregisterPage == 0)
						{
							this.PrintProject[ConfigDictionary.addressInstance] = (this.activeNode as DirectoryHelper).FormatSelection;
						}
						else
						{
							this.PrintProject[ConfigDictionary.addressInstance] = this.activeNode.PublishPciture;
						}
						this.PrintProject[ConfigDictionary.rootName] = null;
						this.generatorAvailable = null;
					}
				}
			}
		}

		/// <summary>
		/// Maps a string entry read from PrintProject to a DeviceStream value; a missing entry
		/// reads as "" and any unmatched text yields Standard.
		/// </summary>
		public DeviceStream InsertFile
		{
			get
			{
				var performResourceEditor = DeviceStream.Standard;
				string index = this.PrintProject.GenerateDrive(TextFileSerializer.ShowBuilder(24755), "");
				if (index == TextFileSerializer.ShowBuilder(31646))
				{
					performResourceEditor = DeviceStream.Custom;
				}
				else if (index == TextFileSerializer.ShowBuilder(14321))
				{
					performResourceEditor = DeviceStream.Start;
				}
				else if (index == TextFileSerializer.ShowBuilder(2467))
				{
					performResourceEditor = DeviceStream.End;
				}

				return performResourceEditor;
			}
			// The stored text is a fixed prefix plus only the first character of the enum name, so
			// for Custom the character 'C' is appended.
			set { this.PrintProject[ConfigDictionary.keywordsList] = new ActivitySettings(TextFileSerializer.ShowBuilder(1671) + value.ToString().Substring(0, 1)); }
		}

		/// <summary>
		/// Assigning a layout stores its UncheckView in the dictionary, links the layout back to
		/// this element and rebuilds the stream. Assigning null only calls LoadView and does not
		/// rebuild.
		/// </summary>
		public SelectionLayout ShowCondition
		{
			get { return this.activeUri; }
			set
			{
				this.activeUri = value;
				if (this.activeUri != null)
				{
					this.PrintProject[ConfigDictionary.outputCount] = this.activeUri.UncheckView;
					this.activeUri.DetachView = this;
					CheckOutline(true);
				}
				else
				{
					PrintProject.LoadView(TextFileSerializer.ShowBuilder(343931));
				}
			}
		}

		/// <summary>
		/// Any change to the base value also rebuilds the generated stream, because CheckOutline
		/// reads its dimensions from it.
		/// </summary>
		internal override ToolboxTree ViewMenuItem
		{
			get { return base.ViewMenuItem; }
			set
			{
				base.ViewMenuItem = value;
				CheckOutline(true);
			}
		}

		/// <summary>
		/// Rebuilds the drawing dictionary and stores it under firstNode, and also builds fontCache
		/// from it. The argument is not read here.
		/// </summary>
		internal override void CheckOutline(bool definitionToken)
		{
			// While sessionHandle is set, the rebuild is skipped and the previous firstNode entry
			// stays in place.
			if (sessionHandle)
			{
				return;
			}

			// The dictionary gets fixed type entries, a zero LineTable under previousFont and a
			// resource AddinStack that holds a single AspectStack item.
			var viewSettings = new ToolboxCollection();
			viewSettings[ConfigDictionary.childTimer] = ConfigDictionary.nextUrl;
			viewSettings[ConfigDictionary.filterPosition] = ConfigDictionary.parentLine;
			viewSettings[ConfigDictionary.previousFont] = new LineTable(0.0);
			var showOptions = new AspectStack();
			showOptions.DisposeActivity(ConfigDictionary.parentFilter);
			var shortcutTokens = new AddinStack();
			shortcutTokens[ConfigDictionary.colorAvailable] = showOptions;
			viewSettings[ConfigDictionary.idCollection] = shortcutTokens;
			var viewItem = ViewMenuItem;
			// Starts with the two dimensions in the order UnregisterPage, LoadMenu.
			var numberOfDeselected = viewItem.UnregisterPage;
			var numberOfShareWith = viewItem.LoadMenu;
			var indexList = HideDockingPane;
			// For any of four HideDockingPane values, the two dimensions are swapped. For example,
			// 200 by 100 becomes 100 by 200 before it is stored and used below.
			if (indexList == AspectSettings.DisposeTreeNode(2414259) || indexList == AspectSettings.DisposeTreeNode(2414263) || indexList == AspectSettings.DisposeTreeNode(2414267) || indexList == AspectSettings.DisposeTreeNode(2414271))
			{
				numberOfDeselected = viewItem.LoadMenu;
				numberOfShareWith = viewItem.UnregisterPage;
			}

			// This pair is the one source for the stored extent, the computed location, and the
			// offsets that are subtracted in the drawing operands.
			var attrTokens = new[] { numberOfDeselected, numberOfShareWith };

			viewSettings[ConfigDictionary.uriInstance] = new AspectStack(attrTokens);
			// The location is derived from the possibly swapped pair together with the same
			// HideDockingPane value.
			var location = AspectTable.DisposeTreeNode(attrTokens, indexList);
			viewSettings[ConfigDictionary.userDataList] = new AspectStack(location);
			viewSettings.ResolveAction = new ServerLoader();

			// Image scaling
			var scale = 1.0;
			// Defaults used when no layout is attached: a scale of 1.0 and the Always mode with no
			// extra operands.
			var transformationToken = OutlineType.Always;
			double[] converterItem = null;
			if (activeUri != null)
			{
				scale = activeUri.PublishPciture;
				transformationToken = activeUri.AllocateQueue;
				converterItem = activeUri.GenerateOutline;
			}
			else
			{
				// Without a layout, only the first number of the cancelLength entry is used as the
				// scale, and only when that entry has at least one item.
				var locationList = this.PrintProject[ConfigDictionary.cancelLength] as AspectStack;
				if (locationList != null && locationList.FindForm > 0)
				{
					scale = locationList.DisposeSolution(0);
				}
			}

			// Drawing commands are written only when DisconnectBookmark returns a resource and the
			// scale is positive. Otherwise the stream stays empty, but the dictionary is still
			// stored.
			var id = DisconnectBookmark();
			if (id != null && scale > 0.0)
			{
				// Registers the resource for this element and writes the resulting resource name
				// into the stream before any numeric operands.
				var resourceName = id.AddProject(this.filterID, AspectSettings.DisposeTreeNode(2414331));
				ClientInvoker.CopyEmulator(viewSettings.ResolveAction, this.filterID, AspectSettings.DisposeTreeNode(2414335), resourceName, AspectSettings.DisposeTreeNode(2414339) != 0);

				ClientInvoker.DisposeTreeNode(viewSettings.ResolveAction, new[] { scale });
				ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(344488));

				// The Never mode writes two operand groups, each followed by an operator: scale
				// divided by a constant, then the first dimension paired with scale divided by
				// another constant.
				if (transformationToken == OutlineType.Never)
				{
					ClientInvoker.DisposeTreeNode(viewSettings.ResolveAction, new[] { scale / AspectSettings.AllocateQueue(2414363) });
					ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(559471));
					ClientInvoker.DisposeTreeNode(viewSettings.ResolveAction, new[] { attrTokens[0], scale / AspectSettings.AllocateQueue(2414383) });
					ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(559478));
				}
				else
				{
					// Only IfRequired writes the layout's extra operands, which default to two
					// zeros, between two operators; Always, IfMinimum and IfNecessary go straight
					// to the four-operand group.
					if (transformationToken == OutlineType.IfRequired)
					{
						if (converterItem == null)
						{
							converterItem = new[] { 0.0, 0.0 };
						}

						ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(344523));
						ClientInvoker.DisposeTreeNode(viewSettings.ResolveAction, converterItem);
						ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(549830));
					}

					// The last two operands shrink the extent by the scale on each axis. For
					// example, a 100 by 50 extent at scale 2 gives 98 and 48.
					ClientInvoker.DisposeTreeNode(viewSettings.ResolveAction, new[] { scale / AspectSettings.AllocateQueue(2414431), scale / AspectSettings.AllocateQueue(2414443), attrTokens[0] - scale, attrTokens[1] - scale });
					ClientInvoker.ShowBuilder(viewSettings.ResolveAction, TextFileSerializer.ShowBuilder(559489));
				}
			}

			// The finished stream is passed through EmulatorTree.LoadMenu before it is stored, and
			// the drawing dictionary is wrapped in a new AddinStack that replaces the firstNode
			// entry.
			viewSettings.ResolveAction = EmulatorTree.LoadMenu(viewSettings.ResolveAction);
			viewSettings[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
			var rootItem = new AddinStack();
			rootItem[ConfigDictionary.uriList] = viewSettings;
			this.PrintProject[ConfigDictionary.firstNode] = rootItem;
			this.fontCache = new PaneInfo(viewSettings);
		}

		/// <summary>
		/// Opens this element's XML node and leaves it open, returning true.
		/// </summary>
		protected override bool ResolvePackage(System.Xml.XmlWriter stream)
		{
			stream.WriteStartElement(TextFileSerializer.ShowBuilder(549633));

			return true;
		}

		/// <summary>
		/// Writes layout attributes only when a layout is attached; the DeviceStream attribute is
		/// always written, and it reads as Standard when nothing is stored.
		/// </summary>
		protected override void ViewDeployment(System.Xml.XmlWriter stream)
		{
			base.ViewDeployment(stream);

			if (this.activeUri != null)
			{
				var attr = this.activeUri.UnregisterPage;
				if (attr != null)
				{
					stream.WriteAttributeString(TextFileSerializer.ShowBuilder(549868), attr.IncreaseComponent().InsertPciture());
				}

				// Numbers are formatted with the invariant culture, so OpenMenu can parse them
				// back with InvariantCulture whatever the machine's locale.
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(408876), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(549879), this.activeUri.PublishPciture));

				// Each extra operand is formatted on its own and the results are concatenated;
				// OpenMenu reads this attribute back by splitting it on ';'.
				var resolveDescriptor = this.activeUri.GenerateOutline;
				if (resolveDescriptor != null)
				{
					var sb = new StringBuilder();
					for (int i = 0; i < resolveDescriptor.Length; i += 1)
					{
						sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(549900), resolveDescriptor[i]);
					}

					stream.WriteAttributeString(TextFileSerializer.ShowBuilder(549929), sb.ToString());
				}

				// The mode name is lowercased; OpenMenu compares it against fixed strings in the
				// same order as its enum values.
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(430815), this.activeUri.AllocateQueue.ToString().ToLower());
			}

			stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559502), this.InsertFile.ToString());
		}

		/// <summary>
		/// Each non-null link is wrapped in its own child element; OpenMenu looks for the same two
		/// element names among its children.
		/// </summary>
		protected override void GenerateDrive(System.Xml.XmlWriter stream, int resolverList)
		{
			base.GenerateDrive(stream, resolverList);

			if (GenerateServer != null)
			{
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559521));
				DisableConfig(stream, GenerateServer);
				stream.WriteEndElement();
			}

			if (BuildEmulator != null)
			{
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559530));
				InsertDatabase(stream, BuildEmulator);
				stream.WriteEndElement();
			}
		}

		/// <summary>
		/// Serializes a ProcessFactory. If its PublishPciture is one of the two named kinds, a
		/// single element with a name attribute is written. Otherwise the element is named after
		/// OrderOutline and carries a page index and the coordinates that kind uses.
		/// </summary>
		private void DisableConfig(System.Xml.XmlWriter stream, ProcessFactory resolverList)
		{
			var service = resolverList.PublishPciture;
			var selection = service as ActivitySettings;
			if (selection != null)
			{
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559555));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(2048), selection.CheckOutline);
				stream.WriteEndElement();
			}
			else
			{
				var directory = service as AddinCollection;
				if (directory != null)
				{
					stream.WriteStartElement(TextFileSerializer.ShowBuilder(559555));
					stream.WriteAttributeString(TextFileSerializer.ShowBuilder(2048), directory.CheckOutline);
					stream.WriteEndElement();
				}
				else
				{
					// The page index comes from AddMethod for a ToolboxProvider. For a VectorScope
					// it is the position of its IncreaseComponent in the parent's OpenPage list,
					// and it stays 0 when there is none.
					var eventToken = 0;
					VectorScope root = null;
					MenuItemScope splitterTree = null;
					var toolbarToken = resolverList as ToolboxProvider;
					if (toolbarToken != null)
					{
						eventToken = toolbarToken.AddMethod;
					}
					else
					{
						root = resolverList as VectorScope;
						// On this path the factory is expected to be a VectorScope, because the
						// result of the cast is used without a check.
						if (root.IncreaseComponent != null)
						{
							splitterTree = root.IncreaseComponent;
							eventToken = splitterTree.ViewDeployment.OpenPage.IndexOf(splitterTree);
							// IncreaseComponent is cleared while the element is written and
							// restored afterwards.
							root.IncreaseComponent = null;
						}
					}

					var rootTree = resolverList as ProcessEventArgs;
					// The element name is the enum name, which DisableVector maps back with a
					// case-insensitive Enum.TryParse.
					stream.WriteStartElement(rootTree.OrderOutline.ToString());
					stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559566), eventToken.ToString());
					// Each kind writes only the coordinates it uses, all in the same invariant
					// format. keywordsToken and childLock write the index alone.
					switch (rootTree.OrderOutline)
					{
					case AssemblyCollection.nextValues:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559575), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.DisposeServer));
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559584), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.GenerateOutline));
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559591), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.RemovePartition));
						break;
					case AssemblyCollection.keywordsToken:
					case AssemblyCollection.childLock:
						break;
					case AssemblyCollection.addressPosition:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559584), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.GenerateOutline));
						break;
					case AssemblyCollection.outputCache:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559575), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.DisposeServer));
						break;
					case AssemblyCollection.parentValues:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559575), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.DisposeServer));
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559600), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.ReplaceRegistry));
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559613), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.BatchBuildToolbar));
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559584), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.GenerateOutline));
						break;
					case AssemblyCollection.lastHandler:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559584), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.GenerateOutline));
						break;
					case AssemblyCollection.parentPath:
						stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559575), string.Format(System.Globalization.CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(346583), rootTree.DisposeServer));
						break;
					}

					stream.WriteEndElement();
					// After writing, a VectorScope gets its IncreaseComponent back, and its
					// wrapped object's QuoteBitmap flag is set even when no component was
					// attached.
					if (root != null)
					{
						root.IncreaseComponent = splitterTree;
						root.PublishPciture.QuoteBitmap = true;
					}
				}
			}
		}

		/// <summary>
		/// Dispatches on the type string stored in the settings' UnregisterPage, and writes the
		/// nested elements that EditVector expects for each of the five known types. An unknown
		/// type writes only the empty outer element.
		/// </summary>
		private void InsertDatabase(System.Xml.XmlWriter stream, ViewSettings resolverList)
		{
			stream.WriteStartElement(TextFileSerializer.ShowBuilder(559624));
			var x = resolverList.UnregisterPage.GenerateDrive(TextFileSerializer.ShowBuilder(2143), "");
			// This type nests the process under two levels of elements; EditVector descends
			// through those levels again when it reads them back.
			if (x == TextFileSerializer.ShowBuilder(343362))
			{
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559637));
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559521));
				var processor = resolverList as EmulatorOptions;
				if (processor.ReplaceRegistry != null)
				{
					DisableConfig(stream, processor.ReplaceRegistry);
				}

				stream.WriteEndElement();
				stream.WriteEndElement();
			}
			else if (x == TextFileSerializer.ShowBuilder(343373))
			{
				var provider = resolverList as DirectoryQueue;
				// The boolean is written as one of two fixed strings. EditVector treats only the
				// first of them as true.
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559646));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559657), provider.RebuildDrive ? TextFileSerializer.ShowBuilder(559676) : TextFileSerializer.ShowBuilder(447611));
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559521));
				if (provider.ReplaceRegistry != null)
				{
					DisableConfig(stream, provider.ReplaceRegistry);
				}

				stream.WriteEndElement();
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559683));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559692), provider.IncreaseComponent);
				stream.WriteEndElement();
				stream.WriteEndElement();
			}
			else if (x == TextFileSerializer.ShowBuilder(23557))
			{
				var provider = resolverList as TemplateConverter;
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559717));
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559683));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(559692), provider.IncreaseComponent);
				stream.WriteEndElement();
				stream.WriteEndElement();
			}
			else if (x == TextFileSerializer.ShowBuilder(343386))
			{
				var siteToken = resolverList as NetworkSite;
				// This type stores its single string value in the same name attribute that the
				// simple process element uses.
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(13111));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(2048), siteToken.SaveVector);
				stream.WriteEndElement();
			}
			else if (x == TextFileSerializer.ShowBuilder(343429))
			{
				var selection = resolverList as MenuItemFactory;
				stream.WriteStartElement(TextFileSerializer.ShowBuilder(559555));
				stream.WriteAttributeString(TextFileSerializer.ShowBuilder(2048), selection.UncheckLine.ToString());
				stream.WriteEndElement();
			}

			// Closes the outer element that every branch shares.
			stream.WriteEndElement();
		}

		/// <summary>
		/// Restores this element from XML. The base content is read first, then a fresh layout is
		/// attached and its attributes are filled in, then the DeviceStream setting is read, and
		/// last the child elements for the process and the settings.
		/// </summary>
		internal override void OpenMenu(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode providerCollection, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache fileConfiguration)
		{
			base.OpenMenu(providerCollection, fileConfiguration);
			// Assigning through ShowCondition links the new layout and runs a rebuild with its
			// default values before any attribute is read.
			this.ShowCondition = new SelectionLayout();
			string e;
			if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(549868)), out e))
			{
				ShowCondition.UnregisterPage = LineTree.FindAspect(e);
			}

			string m, x, y, z;
			double ak;
			if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(408876)), out m))
			{
				// A value that fails to parse gives 0, and CheckOutline then skips all drawing
				// because the scale is not positive.
				double.TryParse(m, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ak);
				ShowCondition.PublishPciture = ak;
			}

			string[] am;
			double[] observerTree;
			int j;
			// Empty parts are dropped, so "1.5;;2" gives two numbers. AllowDecimalPoint rejects a
			// leading sign, so "-2" is stored as 0.
			if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(549929)), out x))
			{
				am = x.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
				observerTree = new double[am.Length];
				for (j = 0; j < am.Length; j += 1)
				{
					double.TryParse(am[j], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out observerTree[j]);
				}

				this.ShowCondition.GenerateOutline = observerTree;
			}

			// A missing attribute gives null, which matches no branch, so the layout keeps its
			// default mode.
			providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(430815)), out y);
			if (y == TextFileSerializer.ShowBuilder(549942))
			{
				this.ShowCondition.AllocateQueue = OutlineType.Never;
			}
			else if (y == TextFileSerializer.ShowBuilder(549953))
			{
				this.ShowCondition.AllocateQueue = OutlineType.IfRequired;
			}
			else if (y == TextFileSerializer.ShowBuilder(549966))
			{
				this.ShowCondition.AllocateQueue = OutlineType.Always;
			}
			else if (y == TextFileSerializer.ShowBuilder(549981))
			{
				this.ShowCondition.AllocateQueue = OutlineType.IfMinimum;
			}
			else if (y == TextFileSerializer.ShowBuilder(549992))
			{
				this.ShowCondition.AllocateQueue = OutlineType.IfNecessary;
			}

			// A missing or unmatched value leaves the stored DeviceStream entry unchanged.
			providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559502)), out z);
			if (z == TextFileSerializer.ShowBuilder(559730))
			{
				this.InsertFile = DeviceStream.Standard;
			}
			else if (z == TextFileSerializer.ShowBuilder(559739))
			{
				this.InsertFile = DeviceStream.Custom;
			}
			else if (z == TextFileSerializer.ShowBuilder(559752))
			{
				this.InsertFile = DeviceStream.Start;
			}
			else if (z == TextFileSerializer.ShowBuilder(559767))
			{
				this.InsertFile = DeviceStream.End;
			}

			// Child order matters: later matches overwrite earlier ones.
			for (int outlineScope = 0; outlineScope < providerCollection.ChildNodes.Count; outlineScope += 1)
			{
				if (providerCollection.ChildNodes[outlineScope].Name.Value == TextFileSerializer.ShowBuilder(559521) && providerCollection.ChildNodes[outlineScope].ChildNodes.Count > 0)
				{
					// The process value goes straight into the dictionary rather than through
					// GenerateServer, so the cached ProcessFactory field is not refreshed here.
					var service = this.DisableVector(providerCollection.ChildNodes[outlineScope].ChildNodes[0], fileConfiguration);
					this.PrintProject[ConfigDictionary.addressInstance] = service;
				}

				if (providerCollection.ChildNodes[outlineScope].Name.Value == TextFileSerializer.ShowBuilder(559530) && providerCollection.ChildNodes[outlineScope].ChildNodes.Count > 0)
				{
					// A non-null settings value assigned through BuildEmulator clears
					// addressInstance, so the process read above is dropped whenever a settings
					// child is also present.
					var editorToken = this.EditVector(providerCollection.ChildNodes[outlineScope].ChildNodes[0], fileConfiguration);
					this.BuildEmulator = editorToken;
				}
			}
		}

		/// <summary>
		/// Turns one process element into the value stored under addressInstance. A name element
		/// maps to a shared predefined value or a new AddinCollection. Any of eight coordinate
		/// element names builds a ToolboxProvider, and that provider's PublishPciture is returned.
		/// Other names return null.
		/// </summary>
		private IconSet DisableVector(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode providerCollection, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache fileConfiguration)
		{
			IconSet service = null;
			// The provider is created up front but is used only by the coordinate branch.
			var dialog = new ToolboxProvider();
			string x, y, z, i;
			string name = providerCollection.Name.Value;
			// A missing or empty name attribute leaves the result null.
			if (name == TextFileSerializer.ShowBuilder(559555))
			{
				providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(2048)), out x);
				if (string.IsNullOrEmpty(x) == false)
				{
					if (x == TextFileSerializer.ShowBuilder(559848))
					{
						// Four known names map to shared ConfigDictionary instances rather than to
						// new objects.
						service = ConfigDictionary.generatorToken;
					}
					else if (x == TextFileSerializer.ShowBuilder(559867))
					{
						service = ConfigDictionary.namePosition;
					}
					else if (x == TextFileSerializer.ShowBuilder(559884))
					{
						service = ConfigDictionary.containerID;
					}
					else if (x == TextFileSerializer.ShowBuilder(559901))
					{
						service = ConfigDictionary.previousSyncObject;
					}
					else
					{
						// Any other name is wrapped in a new AddinCollection.
						service = new AddinCollection(x);
					}
				}
			}
			else if (name == TextFileSerializer.ShowBuilder(559776) || name == TextFileSerializer.ShowBuilder(559783) || name == TextFileSerializer.ShowBuilder(559790) || name == TextFileSerializer.ShowBuilder(559799) || name == TextFileSerializer.ShowBuilder(559808) || name == TextFileSerializer.ShowBuilder(559817) || name == TextFileSerializer.ShowBuilder(559826) || name == TextFileSerializer.ShowBuilder(559837))
			{
				// An index that fails to parse sets AddMethod to 0.
				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(15558)), out y))
				{
					int beanChart;
					int.TryParse(y, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out beanChart);
					dialog.AddMethod = beanChart;
				}

				AssemblyCollection eventArgs;
				// The element name is matched case-insensitively. If it matches no enum value,
				// OrderOutline keeps its default.
				if (Enum.TryParse(providerCollection.Name.Value, true, out eventArgs))
				{
					dialog.OrderOutline = eventArgs;
				}

				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559575)), out z))
				{
					double outlineScope;
					double.TryParse(z, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outlineScope);
					dialog.DisposeServer = outlineScope;
				}

				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559600)), out i))
				{
					double partnerOptions;
					double.TryParse(i, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out partnerOptions);
					dialog.ReplaceRegistry = partnerOptions;
				}

				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559613)), out y))
				{
					double outlineScope;
					double.TryParse(y, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outlineScope);
					dialog.BatchBuildToolbar = outlineScope;
				}

				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559584)), out z))
				{
					double outlineScope;
					double.TryParse(z, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outlineScope);
					dialog.GenerateOutline = outlineScope;
				}

				if (providerCollection.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559591)), out z))
				{
					double outlineScope;
					double.TryParse(z, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outlineScope);
					dialog.RemovePartition = outlineScope;
				}

				// Missing coordinate attributes leave the provider's defaults in place, so
				// elements written for fewer coordinates still load.
				service = dialog.PublishPciture;
			}

			// Null comes back for an unknown element name or an empty name attribute.
			return service;
		}

		/// <summary>
		/// Builds a ViewSettings subclass from the first child of the node, choosing the type by
		/// that child's element name. It returns null when the node has no children or the name is
		/// unknown.
		/// </summary>
		private ViewSettings EditVector(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode providerCollection, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache fileConfiguration)
		{
			ViewSettings createDocument = null;
			if (providerCollection.ChildNodes.Count > 0)
			{
				var nodeScope = providerCollection.ChildNodes[0];
				string modeTokens, eventTokens, controlToken;
				string name = nodeScope.Name.Value;
				if (name == TextFileSerializer.ShowBuilder(559637))
				{
					createDocument = new EmulatorOptions();
					// The wrapper element written by InsertDatabase is skipped by descending one
					// extra level when it has children.
					if (nodeScope.ChildNodes.Count > 0)
					{
						var testScope = nodeScope.ChildNodes[0];
						if (testScope.ChildNodes.Count > 0)
						{
							testScope = testScope.ChildNodes[0];
						}

						var originDocument = this.DisableVector(testScope, fileConfiguration);
						createDocument.UnregisterPage[ConfigDictionary.addressInstance] = originDocument;
					}
				}
				else if (name == TextFileSerializer.ShowBuilder(559646))
				{
					createDocument = new DirectoryQueue();
					// A missing attribute gives null, which makes the flag false.
					nodeScope.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559657)), out modeTokens);
					(createDocument as DirectoryQueue).RebuildDrive = modeTokens == TextFileSerializer.ShowBuilder(559676);
					// The process and the text value are each taken from any matching child, and a
					// later match replaces an earlier one.
					for (int eventDocument = 0; eventDocument < nodeScope.ChildNodes.Count; eventDocument += 1)
					{
						if (nodeScope.ChildNodes[eventDocument].Name.Value == TextFileSerializer.ShowBuilder(559521))
						{
							var actionNode = nodeScope.ChildNodes[eventDocument];
							if (actionNode.ChildNodes.Count > 0)
							{
								actionNode = actionNode.ChildNodes[0];
							}

							var documentToken = this.DisableVector(actionNode, fileConfiguration);
							createDocument.UnregisterPage[ConfigDictionary.addressInstance] = documentToken;
						}

						if (nodeScope.ChildNodes[eventDocument].Name.Value == TextFileSerializer.ShowBuilder(559683))
						{
							string observerCollection;
							if (nodeScope.ChildNodes[eventDocument].Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559692)), out observerCollection))
							{
								(createDocument as DirectoryQueue).IncreaseComponent = observerCollection;
							}
						}
					}
				}
				else if (name == TextFileSerializer.ShowBuilder(559717))
				{
					createDocument = new TemplateConverter();
					for (int eventDocument = 0; eventDocument < nodeScope.ChildNodes.Count; eventDocument += 1)
					{
						if (nodeScope.ChildNodes[eventDocument].Name.Value == TextFileSerializer.ShowBuilder(559683))
						{
							string observerCollection;
							if (nodeScope.ChildNodes[eventDocument].Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(559692)), out observerCollection))
							{
								(createDocument as TemplateConverter).IncreaseComponent = observerCollection;
							}
						}
					}
				}
				else if (name == TextFileSerializer.ShowBuilder(13111))
				{
					createDocument = new NetworkSite();

					// The value is read from the same attribute name that InsertDatabase writes
					// for this type.
					if (nodeScope.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(2048)), out eventTokens))
					{
						(createDocument as NetworkSite).SaveVector = eventTokens;
					}
				}
				else if (name == TextFileSerializer.ShowBuilder(559555))
				{
					createDocument = new MenuItemFactory();
					// Five fixed names map to OptionsScope values. Empty or unmatched text leaves
					// UncheckLine at its default.
					nodeScope.Attributes.TryGetValue(fileConfiguration.GetName(TextFileSerializer.ShowBuilder(2048)), out controlToken);
					if (string.IsNullOrEmpty(controlToken) == false)
					{
						if (controlToken == TextFileSerializer.ShowBuilder(559848))
						{
							(createDocument as MenuItemFactory).UncheckLine = OptionsScope.Never;
						}
						else if (controlToken == TextFileSerializer.ShowBuilder(559867))
						{
							(createDocument as MenuItemFactory).UncheckLine = OptionsScope.IfRequired;
						}
						else if (controlToken == TextFileSerializer.ShowBuilder(559884))
						{
							(createDocument as MenuItemFactory).UncheckLine = OptionsScope.Always;
						}
						else if (controlToken == TextFileSerializer.ShowBuilder(559901))
						{
							(createDocument as MenuItemFactory).UncheckLine = OptionsScope.IfMinimum;
						}
						else if (controlToken == TextFileSerializer.ShowBuilder(559918))
						{
							(createDocument as MenuItemFactory).UncheckLine = OptionsScope.IfNecessary;
						}
					}
				}
			}

			// The result may be null. Assigning null to BuildEmulator clears rootName only when a
			// ViewSettings was already set.
			return createDocument;
		}
	}
}
