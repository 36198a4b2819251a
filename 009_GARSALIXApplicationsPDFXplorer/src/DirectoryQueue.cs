/*
 * Models a watched-folder queue whose settings live in the inherited BuildAssistant dictionary and
 * in a nested thumbnail record held by colorHeader. Property setters store PDF arrays, names and
 * dictionaries in that dictionary. The parameterless constructor and both animation setters call
 * FormatRegistry, which rebuilds a ViewEditor from the current properties, picks pane templates by
 * comparing the Output value, and stores the result both under previousNames and as parentMapping.
 * For XML, UnregisterTemplate, ToggleMemory and CheckPlugin write a DirectoryView element, its
 * attributes and a Settings child carrying the thumbnail bytes, and Detach reads the same
 * attributes and Settings child back.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Xml;
using XmlNode = GARSALIX.Components.PDF4NET.Core.Xml.XmlNode;
using Direction = GARSALIX.Applications.PDFXplorer.StoreStream;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a watched folder containing a file enqueuing template.
	/// </summary>
	public class DirectoryQueue : DatabaseDesigner
	{
		/// <summary>
		/// The enqueued file column header color.
		/// </summary>
		private AddinType colorHeader;

		/// <summary>
		/// Template text that FormatRegistry appends to the pane stream, together with
		/// dataInitialized and childLog, only when Output equals one particular ExtractControl
		/// string.
		/// </summary>
		private static string idLength = "<php>\r\n<?php\r\necho $filetoprocess;\r\n?>\r\n</php>\r\n";
		private static string dataInitialized = "<steps> </steps>\r\n<exec>$control</exec>\r\n<control>'htmltopdf.exe -q $filetoprocess $output'</control>\r\n";
		private static string childLog = "<defines></defines>\r\n";
		/// <summary>
		/// Appended alone by FormatRegistry when Output matches the second literal it compares
		/// against.
		/// </summary>
		private static string keywordsDisposed = "Replace the text 'My Event' with the name of the event that you want to\r\n";
		/// <summary>
		/// Used only when Output matches the third literal in FormatRegistry.
		/// </summary>
		private static string containerToken = LineManager.ExtractControl(632282);
		/// <summary>
		/// Written, followed by queryDisposed, only when Output matches the fourth literal in
		/// FormatRegistry.
		/// </summary>
		private static string lastOptions = "/<pdf-document/>\r\n	/<pages/>\r\n		/<page number='1' StartX='0' startY='3080'>\r\n			/<banner-line/>\r\n			/<header pageRange='1'>\r\n				/<![CDATA[This is a header text (line1).]]/>\r\n			/</header>\r\n		/</page>\r\n	/</pages>\r\n /</pdf-document/>\r\n";
		private static string queryDisposed = LineManager.ExtractControl(634846);

		/// <summary>
		/// Initializes a new instance of a DirectoryQueue.
		/// </summary>
		public DirectoryQueue()
		{
			// Builds the chain colorHeader, ToggleAssistant, RebuildToolbar up front, so the
			// thumbnail getters, ToggleMemory and CheckPlugin find every link non-null on a new
			// instance.
			EditorInfo thumbnail = new EditorInfo();
			ActivatorSettings activator = new ActivatorSettings();
			activator.RebuildToolbar = thumbnail;
			this.colorHeader = new AddinType();
			this.colorHeader.ToggleAssistant = activator;
			// Seeds the dictionary. The lastLog entry is the value colorHeader exposes through
			// SearchFile.
			this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.managerDisposed;
			this.BuildAssistant[AspectSettings.userDataSet] = AspectSettings.timerCount;
			this.BuildAssistant[AspectSettings.lastLog] = this.colorHeader.SearchFile;
			this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(new double[] { 0.27, 0.40 });
			// This two-element namesCache array matches no case in the ShowConnection getter, so
			// that getter returns null until a setter stores one, three or four values.
			this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(new double[] { 1, 0.6666666666666 });
			this.RemoveToolbar = false;
			this.PublishResource = true;
			this.ReplaceGroup = true;
			this.category = VectorToken.None;
			// Runs last, so the rebuilt view sees every entry and flag set above.
			this.FormatRegistry(false);
		}

		/// <summary>
		/// Initializes a new instance of a DirectoryQueue.
		/// </summary>
		/// <param name="keywordsID">A PdfDictionary containing settings for the DirectoryQueue.</param>
		internal DirectoryQueue(PdfDictionary keywordsID) : base(keywordsID)
		{
			// colorHeader is created only when the lastLog entry is a dictionary. Otherwise it
			// stays null and the DeployComponent getter returns null. No rebuild runs here.
			this.category = VectorToken.None;

			// Retrieve connected behavior settings.
			PdfDictionary connected = keywordsID[AspectSettings.lastLog] as PdfDictionary;
			if (connected != null)
			{
				this.colorHeader = new AddinType(connected);
			}
		}

		/// <summary>
		/// The output location string to assign to output documents.
		/// </summary>
		public string IncreasePage
		{
			// Reads the stored name by the key and a second ExtractControl value. It drops the
			// characters before the offset QueueHelper.SearchFile yields and passes the rest
			// through ToolboxSettings.BuildFile. Substring throws ArgumentOutOfRangeException when
			// the string is shorter than that offset.
			get
			{
				// Make a copy of the location template.
				string location = this.BuildAssistant.BuildEmulator(LineManager.ExtractControl(24586), LineManager.ExtractControl(2002)).Substring(QueueHelper.SearchFile(2645554));

				return ToolboxSettings.BuildFile(location);
			}
			set
			{
				// Stored as a name under the key the getter reads, escaped as names are.
				this.BuildAssistant[LineManager.ExtractControl(24586)] = new GroupEditor(ToolboxSettings.ToggleAssistant(value, true));
			}
		}

		/// <summary>
		/// The thumbnail image.
		/// </summary>
		public byte[] DeployComponent
		{
			// Returns null instead of throwing when any link of the chain is missing, so
			// SelectConnection and ToggleMemory can call it on partial state.
			get
			{
				byte[] thumbnail = null;
				if (this.colorHeader != null && this.colorHeader.ToggleAssistant != null && this.colorHeader.ToggleAssistant.RebuildToolbar != null)
				{
					thumbnail = this.colorHeader.ToggleAssistant.RebuildToolbar.SearchFile;
				}

				return thumbnail;
			}
			// Creates each missing link in order before storing, so an assignment succeeds even
			// when the internal constructor left colorHeader null.
			set
			{
				if (this.colorHeader == null)
				{
					this.colorHeader = new AddinType();
				}
				if (this.colorHeader.ToggleAssistant == null)
				{
					this.colorHeader.ToggleAssistant = new ActivatorSettings();
				}
				if (this.colorHeader.ToggleAssistant.RebuildToolbar == null)
				{
					this.colorHeader.ToggleAssistant.RebuildToolbar = new EditorInfo();
				}

				this.colorHeader.ToggleAssistant.RebuildToolbar.SearchFile = value;
				// Both timestamps get DateTime.Now, which never equals DateTime.MinValue. After
				// any assignment, even of null, ToggleMemory therefore writes ThumbnailWrite and
				// ThumbnailCreate.
				this.colorHeader.ToggleAssistant.RebuildToolbar.ToggleDialog = DateTime.Now;
				this.colorHeader.ToggleAssistant.RebuildToolbar.ToggleAssistant = DateTime.Now;
			}
		}

		/// <summary>
		/// The filename to capture the thumbnail for.
		/// </summary>
		public string SplitStream
		{
			get
			{
				// Reads from colorHeader itself, not from the EditorInfo that holds the image
				// bytes.
				return this.colorHeader.RebuildToolbar;
			}
			set
			{
				// Assigning the value already held changes nothing.
				if (value != this.SplitStream)
				{
					this.colorHeader.RebuildToolbar = value;
				}
			}
		}

		/// <summary>
		/// The size of the thumbnail image.
		/// </summary>
		public int SelectConnection
		{
			get
			{
				// Reports 0 when DeployComponent is null, or the array length otherwise, for
				// example 1024 for a 1024-byte image.
				return (this.DeployComponent != null) ? this.DeployComponent.Length : 0;
			}
		}

		/// <summary>
		/// The time when the thumbnail was captured.
		/// </summary>
		public string OpenSelection
		{
			get
			{
				return this.colorHeader.ToggleDialog;
			}
			set
			{
				// Assigning the value already held changes nothing.
				if (value != this.OpenSelection)
				{
					this.colorHeader.ToggleDialog = value;
				}
			}
		}

		/// <summary>
		/// The pane swap animation to use when navigating between panes.
		/// </summary>
		public MethodSerializer ShowConnection
		{
			get
			{
				MethodSerializer pane = null;
				// Decodes the stored array by its length. One value gives a ConfigAttribute, three
				// give a ConditionContext, and four give a StubQueue. Any other length, or no
				// array at all, returns null.
				PdfArray settings = this.BuildAssistant[AspectSettings.namesCache] as PdfArray;
				if (settings != null)
				{
					double[] values = settings.IncreaseDomain();
					switch (values.Length)
					{
						case 1:
							pane = new ConfigAttribute(values[0]);
							break;
						case 3:
							// Each component is scaled by 255 and rounded by adding 0.5 before the
							// byte cast. For example, 0.6 gives 153.5 and then 153, and 1.0 gives
							// 255.
							pane = new ConditionContext((byte)(255 * values[0] + 0.5), (byte)(255 * values[1] + 0.5), (byte)(255 * values[2] + 0.5));
							break;
						case 4:
							pane = new StubQueue(values[0], values[1], values[2], values[3]);
							break;
					}
				}

				return pane;
			}
			set
			{
				// Null is allowed and clears the entry. Only the Down, Up and Wipe directions are
				// refused.
				if (value != null && (value.NavigateAssembly.ExitDevice == Direction.Down || value.NavigateAssembly.ExitDevice == Direction.Up || value.NavigateAssembly.ExitDevice == Direction.Wipe))
				{
					throw new ArgumentOutOfRangeException("value", "The animation direction cannot be set to down, up or wipe.");
				}

				// UncheckTextFile supplies the numbers stored here, and the getter decodes them by
				// their count.
				double[] values = (value != null) ? value.UncheckTextFile : null;
				this.BuildAssistant[AspectSettings.namesCache] = (values == null) ? null : new PdfArray(values);
				// Rebuilds the view, so the ShowConnection pane blocks in FormatRegistry appear or
				// disappear to match.
				this.FormatRegistry(false);
			}
		}

		/// <summary>
		/// The pane swap animation to use when navigating between style puts.
		/// </summary>
		public MethodSerializer DeployPlugin
		{
			get
			{
				// Default returned when the key holds no array, or an array of an unhandled
				// length. Because of this the getter never returns null, and FormatRegistry calls
				// OpenOutline on it without a check.
				MethodSerializer pane = new ConditionContext(60, 0, 0);
				if (this.BuildAssistant[LineManager.ExtractControl(628630)] is PdfArray settings)
				{
					double[] values = settings.IncreaseDomain();
					switch (values.Length)
					{
						case 1:
							pane = new ConfigAttribute(values[0]);
							break;
						case 3:
							pane = new ConditionContext((byte)(255 * values[0] + 0.5), (byte)(255 * values[1] + 0.5), (byte)(255 * values[2] + 0.5));
							break;
						case 4:
							pane = new StubQueue(values[0], values[1], values[2], values[3]);
							break;
					}
				}

				return pane;
			}
			set
			{
				if (value == null)
				{
					// Null is rejected here, whereas the ShowConnection setter accepts it.
					throw new ArgumentNullException("value");
				}
				else if (value.NavigateAssembly.ExitDevice == Direction.Down || value.NavigateAssembly.ExitDevice == Direction.Up || value.NavigateAssembly.ExitDevice == Direction.Wipe)
				{
					throw new ArgumentOutOfRangeException("value", "The animation direction cannot be set to down, up or wipe.");
				}

				double[] values = value.UncheckTextFile;
				// Replaces the array under the ExtractControl key that the getter reads, then
				// rebuilds the view.
				this.BuildAssistant[LineManager.ExtractControl(628630)] = new PdfArray(values);
				this.FormatRegistry(false);
			}
		}

		/// <summary>
		/// The writer for outputs generated by this DirectoryQueue.
		/// </summary>
		public override LineEditor RemoveFile
		{
			get
			{
				// Returns parentMapping, which FormatRegistry also replaces directly without
				// passing through this setter.
				return this.parentMapping;
			}
			set
			{
				// Only a different writer triggers updates. Assigning the same reference leaves
				// the stored dictionaries as they are.
				if (this.parentMapping != value)
				{
					this.parentMapping = value;
					if (this.parentMapping != null)
					{
						// A non-null writer is stored as a fresh dictionary under previousNames
						// holding its GenerateView value, replacing what FormatRegistry put there.
						PdfDictionary connection = new PdfDictionary();
						connection[AspectSettings.containerDisposed] = this.parentMapping.GenerateView;
						this.BuildAssistant[AspectSettings.previousNames] = connection;
						this.initialized = true;

						IconCollection fileset = this.ClearDisk;
						if (fileset != null)
						{
							fileset.BuildFile = this.parentMapping.ToggleMenu;
							fileset.DeleteDomain = this.parentMapping.LoadConnection;
							// When activityResource is set, versionInitialized is overwritten with
							// a value computed from the watched folders, replacing the two-element
							// array the constructor stored.
							if (this.activityResource != null)
							{
								DomainDesigner statistic = DeploymentSettings.ToggleDialog(fileset, this.activityResource);
								this.BuildAssistant[AspectSettings.versionInitialized] = statistic.ExtractControl;
							}
						}
					}
					else
					{
						// Clearing the writer removes the previousNames entry.
						this.BuildAssistant[AspectSettings.previousNames] = null;
					}
				}
			}
		}

		/// <summary>
		/// The solution.
		/// </summary>
		public PartitionCollection ExtractSolution
		{
			get
			{
				IconCollection fileset = this.ClearDisk;
				// Returns null when no watched folders are set. Otherwise it builds a new
				// PartitionCollection from the folders' ToggleDialog and ToggleAssistant on each
				// call.
				return (fileset == null) ? null : new PartitionCollection(this.ClearDisk.ToggleDialog, this.ClearDisk.ToggleAssistant);
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				// Assigns base.ClearDisk directly, so this class's ClearDisk setter, which would
				// pass 700, is bypassed and the new IconCollection gets 420, 420.
				base.ClearDisk = new IconCollection(value.SearchFile, value.RebuildToolbar, 420, 420);
			}
		}

		/// <summary>
		/// The watched folders.
		/// </summary>
		public override IconCollection ClearDisk
		{
			get
			{
				return base.ClearDisk;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				// The assigned object is not kept. A new IconCollection is built from its
				// ToggleDialog and ToggleAssistant with 700, 700 as the last two arguments.
				base.ClearDisk = new IconCollection(value.ToggleDialog, value.ToggleAssistant, 700, 700);
			}
		}

		/// <summary>
		/// Updates the DirectoryQueue.
		/// </summary>
		/// <param name="reporting">A value indicating whether reporting activities should be logged.</param>
		internal override void FormatRegistry(bool reporting)
		{
			// While isLoading is set, the rebuild is skipped entirely. The previously built
			// settings and parentMapping stay as they were.
			if (this.isLoading)
			{
				return;
			}

			// Create settings to monitor enqueued files with.
			ViewEditor settings = new ViewEditor();

			// Define banner settings.
			settings[AspectSettings.dataCount] = AspectSettings.lineInstance;
			settings[AspectSettings.logDisposed] = AspectSettings.rootNames;

			// Define window settings.
			settings[AspectSettings.addressAvailable] = new PdfNumber(350);

			// Define block settings.
			PdfArray blockColumns = new PdfArray();
			blockColumns.CheckDeployment(AspectSettings.nextGenerator);

			PdfDictionary block = new PdfDictionary();
			block[AspectSettings.versionList] = blockColumns;

			string process = string.Empty;
			// ResolvePackage values from 1203 through 1243 skip this block and leave process
			// empty. For example, 1210 skips it, while 1244 or 1100 add the progress report
			// settings and the ProcessQueueView text.
			if (this.ResolvePackage >= 1244 || this.ResolvePackage < 1203)
			{
				// Define process settings.
				ReferenceManager report = new ReferenceManager();
				report[AspectSettings.dataCount] = AspectSettings.addressSet;
				report[AspectSettings.lineEnabled] = new PdfNumber(this.ResolvePackage);
				report[AspectSettings.optionsInitialized] = new PdfNumber(this.ResolvePackage);

				PdfDictionary reportSettings = new PdfDictionary();
				reportSettings["Progress Report Settings"] = report;

				block[AspectSettings.addressSet] = reportSettings;
				// This text is the first content written to the pane stream by the SearchFile call
				// below. When the block is skipped, an empty string is written there instead.
				process = "<ProcessQueueView version=\"3.0.0.0\" />";
			}

			settings[AspectSettings.captionHeader] = block;

			double[] rowSelection = new double[] { 3.406, 0.281 };
			settings[AspectSettings.sessionHandle] = new PdfArray(rowSelection);

			// Create pane holders.
			settings.UnregisterActivator = new BitmapEventArgs();
			PaneSerializer.SearchFile(settings.UnregisterActivator, process);

			// DeployPlugin never returns null, so this pair always runs. The ShowConnection pair
			// below runs only when that getter decodes an array.
			int visibleConstraint = this.DeployPlugin.OpenOutline(this.inputIndices, (int)0.567);
			PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.648, visibleConstraint, false);

			// Write the pane swap animation settings.
			if (this.ShowConnection != null)
			{
				visibleConstraint = this.ShowConnection.OpenOutline(this.inputIndices, (int)0.452);
				PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.323, visibleConstraint, false);
			}

			// Output selects one of four fixed template sets by exact string comparison. Any other
			// value adds no further pane content.
			string output = this.IncreasePage;
			if (output == LineManager.ExtractControl(346197))
			{
				visibleConstraint = this.DeployPlugin.OpenOutline(this.inputIndices, (int)0.622);
				// Writes idLength, dataInitialized and, when ShowConnection is set, another pane,
				// then childLog, in that order.
				PaneSerializer.SearchFile(settings.UnregisterActivator, idLength);
				PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.518, visibleConstraint, false);
				PaneSerializer.SearchFile(settings.UnregisterActivator, dataInitialized);
				PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.412, visibleConstraint, false);
				if (this.ShowConnection != null)
				{
					visibleConstraint = this.ShowConnection.OpenOutline(this.inputIndices, (int)0.395);
					PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.567, visibleConstraint, false);
				}
				PaneSerializer.SearchFile(settings.UnregisterActivator, childLog);
			}
			else if (output == "/<nev/>\r\n/<return>\r\n/<files>\r\n /<output>$output pdfs/</output> \r\n/</files>\r\n/</return>\r\n/<events>\r\n/<event>/<but/>\r\n")
			{
				// This branch writes only template text, with no ExtractControl pane.
				PaneSerializer.SearchFile(settings.UnregisterActivator, keywordsDisposed);
			}
			else if (output == "<php>\r\n<?php\r\n/*\r\n* Description: This sample script shows how to retreive the output of a queued file\r\n* Usage: Copy the code below to \"MyScript.php\" file, select PHP on coversion options in order to use this\r\n* script to process you documents\r\n* Return XML example: \r\n*<steps>\r\n	<step type='conversion'>\r\n	 <files>\r\n		  <output>c:\\temp\\output24.pdf</output>\r\n	  </files>\r\n	  </step>\r\n	  </steps>\r\n*/ \r\n// returns output file\r\nprint_r($print_r_output);\r\n?>\r\n</php>\r\n")
			{
				// This branch also writes only template text.
				PaneSerializer.SearchFile(settings.UnregisterActivator, containerToken);
			}
			else if (output == "/<pdf-document>\r\n	/<pdf-document-settings>\r\n		/<forms>\r\n			/<forms-filling-options>\r\n				/<excel-like-numeric-formatting fix-floating-point-errors='true' />\r\n			/</forms-filling-options>\r\n		/</forms>\r\n	/</pdf-document-settings>\r\n /</pdf-document>\r\n")
			{
				// Unlike the other ExtractControl calls, this one passes true as its last
				// argument. It sits between lastOptions and queryDisposed.
				visibleConstraint = this.DeployPlugin.OpenOutline(this.inputIndices, (int)0.400);
				PaneSerializer.SearchFile(settings.UnregisterActivator, lastOptions);
				PaneSerializer.ExtractControl(settings.UnregisterActivator, this.inputIndices, (int)0.331, visibleConstraint, true);
				PaneSerializer.SearchFile(settings.UnregisterActivator, queryDisposed);
			}

			// The stream is passed through TemplateResolver.ToggleBitmap, and the returned value
			// replaces it before the settings are stored.
			settings.UnregisterActivator = TemplateResolver.ToggleBitmap(settings.UnregisterActivator);
			settings[AspectSettings.outputInitialized] = AspectSettings.fontMap;

			PdfDictionary serialized = new PdfDictionary();
			serialized[AspectSettings.containerDisposed] = settings;

			// The serialized settings and parentMapping are both rebuilt from the same settings object
			// so they stay consistent. This assignment bypasses the RemoveFile setter.
			this.BuildAssistant[AspectSettings.previousNames] = serialized;
			this.parentMapping = new LineEditor(settings);
		}

		/// <summary>
		/// Stores the DirectoryQueue to an XmlWriter.
		/// </summary>
		/// <param name="keywordsID">The XmlWriter to write to.</param>
		/// <returns>true to continue writing, false to abort.</returns>
		protected override bool UnregisterTemplate(XmlWriter keywordsID)
		{
			// Write the container element.
			keywordsID.WriteStartElement("DirectoryView");
			// Always returns true, so writing continues. The DirectoryView element is left open
			// here.
			return true;
		}

		/// <summary>
		/// Writes attributes for the DirectoryQueue to an XmlWriter.
		/// </summary>
		/// <param name="keywordsID">The XmlWriter to write to.</param>
		protected override void ToggleMemory(XmlWriter keywordsID)
		{
			// Write queue properties.
			base.ToggleMemory(keywordsID);
			// PaneSwapAnimation is written only when ShowConnection decodes. Detach hands it to
			// ConditionContext.AttachTreeNode and then to the ShowConnection setter.
			if (this.ShowConnection != null)
			{
				keywordsID.WriteAttributeString("PaneSwapAnimation", this.ShowConnection.JoinStub().AddControl());
			}

			// Write output properties.
			keywordsID.WriteAttributeString("Output", this.IncreasePage);

			// Write thumbnail properties.
			byte[] thumbnail = this.DeployComponent;
			// ThumbnailSize is always written, as "0" when no image is held.
			keywordsID.WriteAttributeString("ThumbnailSize", (thumbnail != null) ? thumbnail.Length.ToString() : "0");
			// The remaining thumbnail attributes appear only when the whole chain exists.
			// Timestamps equal to DateTime.MinValue are omitted, and ThumbnailIndice is omitted
			// when empty.
			if (this.colorHeader != null && this.colorHeader.ToggleAssistant != null && this.colorHeader.ToggleAssistant.RebuildToolbar != null)
			{
				DateTime writeThumbnail = this.colorHeader.ToggleAssistant.RebuildToolbar.ToggleAssistant;
				if (writeThumbnail != DateTime.MinValue)
				{
					keywordsID.WriteAttributeString("ThumbnailWrite", TreeNodeAttribute.ToggleBitmap(writeThumbnail));
				}

				DateTime createThumbnail = this.colorHeader.ToggleAssistant.RebuildToolbar.ToggleDialog;
				if (createThumbnail != DateTime.MinValue)
				{
					keywordsID.WriteAttributeString("ThumbnailCreate", TreeNodeAttribute.ToggleBitmap(createThumbnail));
				}

				string filename = this.SplitStream;
				if (string.IsNullOrEmpty(filename) == false)
				{
					keywordsID.WriteAttributeString("ThumbnailIndice", filename);
				}

				keywordsID.WriteAttributeString("ThumbnailStatus", this.colorHeader.ToggleAssistant.RebuildToolbar.RebuildToolbar);
			}
		}

		/// <summary>
		/// Writes a pane to an XmlWriter.
		/// </summary>
		/// <param name="keywordsID">The XmlWriter to write to.</param>
		/// <param name="windowAvailable">The index of the pane.</param>
		protected override void CheckPlugin(XmlWriter keywordsID, int windowAvailable)
		{
			// The base writes the pane first. A Settings child is then opened here and closed at
			// the end, with the thumbnail bytes as its text.
			base.CheckPlugin(keywordsID, windowAvailable);
			keywordsID.WriteStartElement("Settings");
			keywordsID.WriteAttributeString("DisplayNames", "All");
			// DisplayType is always Text, which Detach reads back as hex digit pairs.
			keywordsID.WriteAttributeString("DisplayType", "Text");
			if (this.colorHeader != null && this.colorHeader.ToggleAssistant != null && this.colorHeader.ToggleAssistant.RebuildToolbar != null)
			{
				// The thumbnail bytes come from the stream Detach fills from the Settings text.
				byte[] thumbnail = this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl.UnregisterActivator.DisconnectBitmap();
				keywordsID.WriteAttributeString("ThumbnailMimeSize", thumbnail.Length.ToString());

				string writer = string.Empty;
				// The MIME entry may be a single name or an array. For an array, only indices 0,
				// 3, 6 and so on are read, and each name is followed by a semicolon, so two names
				// give "a;b;".
				GroupEditor statistic = this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl[AspectSettings.outputInitialized] as GroupEditor;
				if (statistic != null)
				{
					writer = statistic.EditPage.Substring(QueueHelper.SearchFile(2645974));
				}
				else
				{
					PdfArray statistics = this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl[AspectSettings.outputInitialized] as PdfArray;
					if (statistics != null)
					{
						for (int i = 0; i < statistics.JoinTextFile; i += 3)
						{
							statistic = statistics[i] as GroupEditor;
							if (statistic != null)
							{
								writer += statistic.EditPage.Substring(QueueHelper.SearchFile(2645982)) + ";";
							}
						}
					}
				}
				keywordsID.WriteAttributeString("ThumbnailMimeType", writer);
				StringBuilder mime = new StringBuilder();
				// Converts all bytes of the thumbnail into text in mime, which becomes the element
				// content.
				TreeNodeAttribute.BuildFile(thumbnail, 0, thumbnail.Length, mime);

				keywordsID.WriteString(mime.ToString());
			}
			else
			{
				// Without the chain, only a zero size is written and the element gets no text.
				keywordsID.WriteAttributeString("ThumbnailMimeSize", "0");
			}

			keywordsID.WriteEndElement();
		}

		/// <summary>
		/// Reads properties for the DirectoryQueue.
		/// </summary>
		/// <param name="keywordsID">The element describing the DirectoryQueue.</param>
		/// <param name="windowAvailable">The name cache for the settings document.</param>
		internal override void Detach(XmlNode keywordsID, XmlNameCache windowAvailable)
		{
			// Read attributes.
			base.Detach(keywordsID, windowAvailable);
			// Each attribute is applied only when present. PaneSwapAnimation goes through the
			// ShowConnection setter, with its direction check and rebuild, and Output goes through
			// the IncreasePage setter.
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("PaneSwapAnimation"), out string value))
			{
				// A parsed direction of Down, Up or Wipe makes the setter throw.
				this.ShowConnection = ConditionContext.AttachTreeNode(value);
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("Output"), out value))
			{
				this.IncreasePage = value;
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("ThumbnailWrite"), out value))
			{
				this.FormatFile = TreeNodeAttribute.IncreaseXmlFile(value);
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("ThumbnailCreate"), out value))
			{
				this.ChangeDomain = TreeNodeAttribute.IncreaseXmlFile(value);
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("ThumbnailIndice"), out value))
			{
				this.SplitStream = value;
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("ThumbnailStatus"), out value))
			{
				this.colorHeader.ToggleAssistant.RebuildToolbar.RebuildToolbar = value;
			}
			XmlNode settings = keywordsID.SelectSingleNode("Settings");
			if (settings != null)
			{
				// Read settings.
				settings.Attributes.TryGetValue(windowAvailable.GetName("DisplayNames"), out value);
				if (value == null)
				{
					settings.Attributes.TryGetValue(windowAvailable.GetName("ReportCell"), out value);
				}

				settings.Attributes.TryGetValue(windowAvailable.GetName("DisplayType"), out string encoding);
				string content = settings.Content;
				byte[] thumbnail = null;
				// Text content is stripped of "0x", commas and spaces, then read as two hex digits
				// per byte. For example, "0x1F, 0xA0" becomes "1FA0" and then bytes 0x1F and 0xA0.
				// An odd trailing digit is dropped by the division, and a pair that fails to parse
				// leaves its byte 0.
				if (encoding == "Text")
				{
					// Read text encoded thumbnail image.
					content = content.Replace("0x", string.Empty);
					content = content.Replace(",", string.Empty);
					content = content.Replace(" ", string.Empty);

					thumbnail = new byte[content.Length / 2];
					for (int i = 0; i < thumbnail.Length; i += 1)
					{
						byte.TryParse(content.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out thumbnail[i]);
					}
				}
				else if (encoding == "Base64")
				{
					// Read base 64 encoded thumbnail image.
					thumbnail = System.Convert.FromBase64String(content);
				}

				// Read thumbnail image.
				this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl.UnregisterActivator = new BitmapEventArgs();
				// The stream is replaced even when nothing was decoded, so a DisplayType other
				// than Text or Base64 leaves an empty image.
				if (thumbnail != null)
				{
					this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl.UnregisterActivator.Position = 0;
					this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl.UnregisterActivator.Write(thumbnail, 0, thumbnail.Length);
				}

				// Read pane MIME types.
				if (settings.Attributes.TryGetValue(windowAvailable.GetName("ThumbnailMimeType"), out string mimeTypes))
				{
					PdfArray mimeColumns = new PdfArray();
					// Only "image/bmp" pieces add a value. Other names, and the empty piece after
					// a trailing semicolon, are skipped, and the resulting array replaces the
					// entry even when it is empty.
					string[] mimes = mimeTypes.Split(';');
					for (int i = 0; i < mimes.Length; i += 1)
					{
						switch (mimes[i])
						{
							case "image/bmp":
								mimeColumns.CheckDeployment(AspectSettings.fontMap);
								break;
						}
					}

					this.colorHeader.ToggleAssistant.RebuildToolbar.ExtractControl[AspectSettings.outputInitialized] = mimeColumns;
				}
			}
		}
	}
}
