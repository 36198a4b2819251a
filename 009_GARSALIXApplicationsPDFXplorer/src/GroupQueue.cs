/*
 * Keeps settings for this AssistantConverter in its BuildAssistant dictionary and draws from them.
 * Property setters write values into nested PdfDictionary entries and then call FormatRegistry,
 * while getters read them back and fall back to looked-up defaults when an entry is missing. One
 * text entry carries a tree name, a number and a colour: ShowWindow writes it through CheckServer,
 * and both the CloseDisk getter and DeleteCondition parse it back by splitting it into fields.
 * EnableSelection and LoadDeployment issue ClientHelper drawing calls on a LineEditor's
 * UnregisterActivator. ExitMenuItem moves this object within the owning FileLayout's CheckServer
 * list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class GroupQueue : AssistantConverter
	{

		/// <summary>
		/// Exposed through UnregisterActivator. InsertActivity either removes this object from the
		/// store's UncheckDevice list or removes the whole store from the folder.
		/// </summary>
		protected AssemblyInvoker firstPropStore;
		/// <summary>
		/// Backing fields for Enable and GenerateDatabase. Their setters copy them into
		/// BuildAssistant, and LoadReference restores them by reference through CopyCommand.
		/// </summary>
		private PageResolver linePosition;
		private PageResolver managerCache;
		/// <summary>
		/// Set by DeleteCondition from the stored text or through SearchMemory. ShowWindow turns
		/// it, together with a colour, back into that text.
		/// </summary>
		private OptionsTree activeWrapper;
		/// <summary>
		/// Owning FileLayout as ExitMenuItem sees it. When it is null, the getter returns its
		/// starting value, and the setter does nothing unless the requested value equals the
		/// current one.
		/// </summary>
		private FileLayout address;
		protected OptionsTree nextUrl;

		/// <summary>
		/// Sets defaults for a new object: the logDisposed entry and an idCollection
		/// sub-dictionary. That sub-dictionary's managerHeader key maps to itself, and its
		/// firstSyncObject holds a looked-up number, the same key the AttachDirectory setter
		/// writes.
		/// </summary>
		internal GroupQueue()
		{
			BuildAssistant[AspectSettings.logDisposed] = AspectSettings.wrapper;
			PdfDictionary instance = new PdfDictionary();
			instance[AspectSettings.managerHeader] = AspectSettings.managerHeader;
			instance[AspectSettings.firstSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(19925));
			BuildAssistant[AspectSettings.idCollection] = instance;
			category = (VectorToken)QueueHelper.SearchFile(19933);
		}

		/// <summary>
		/// Builds the object from an existing dictionary. DeleteCondition fills activeWrapper from
		/// the stored text, and LoadReference then restores linePosition and managerCache from the
		/// firstName sub-dictionary.
		/// </summary>
		internal GroupQueue(PdfDictionary keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable)
		{
			category = (VectorToken)QueueHelper.SearchFile(19937);
			DeleteCondition();
			LoadReference();
		}

		public AssemblyInvoker UnregisterActivator
		{
			get
			{
				return firstPropStore;
			}
			internal set
			{
				firstPropStore = value;
			}
		}

		public PageResolver Enable
		{
			get
			{
				return linePosition;
			}
			set
			{
				linePosition = value;
				// Copies the new value into the dictionary under the same key string that
				// LoadReference later passes to CopyCommand, so the value comes back when the
				// object is rebuilt through the second constructor.
				CopyNetwork(LineManager.ExtractControl(29190), linePosition);
			}
		}

		public PageResolver GenerateDatabase
		{
			get
			{
				return managerCache;
			}
			set
			{
				managerCache = value;
				// Same pairing as Enable, using the key LoadReference reads for managerCache.
				CopyNetwork(LineManager.ExtractControl(29197), managerCache);
			}
		}

		/// <summary>
		/// Reads a numeric array from the outputEnabled sub-dictionary and builds a
		/// MethodSerializer whose type depends on the array length. The length minus a looked-up
		/// offset picks the case: 0 gives a one-value ConfigAttribute, 2 a three-byte
		/// ConditionContext, and 3 a four-value StubQueue. Any other length, a missing dictionary
		/// or a missing array returns null.
		/// </summary>
		public MethodSerializer HideWindow
		{
			get
			{
				MethodSerializer o = null;
				PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
				if (instance != null)
				{
					PdfArray imageList = instance.InsertActivity(LineManager.ExtractControl(29204), null);
					if (imageList != null)
					{
						double[] integers = imageList.IncreaseDomain();
						switch (integers.Length - QueueHelper.SearchFile(18865))
						{
							case 0:
								o = new ConfigAttribute(integers[QueueHelper.SearchFile(18869)]);
								break;
							case 2:
								// Each component is multiplied by a looked-up factor and offset,
								// then cast to byte, which drops any fraction.
								o = new ConditionContext((byte)(QueueHelper.ToggleAssistant(18873) * integers[QueueHelper.SearchFile(18881)] + QueueHelper.ToggleAssistant(18885)), (byte)(QueueHelper.ToggleAssistant(18893) * integers[QueueHelper.SearchFile(18901)] + QueueHelper.ToggleAssistant(18905)), (byte)(QueueHelper.ToggleAssistant(18913) * integers[QueueHelper.SearchFile(18921)] + QueueHelper.ToggleAssistant(18925)));
								break;
							case 3:
								o = new StubQueue(integers[QueueHelper.SearchFile(18933)], integers[QueueHelper.SearchFile(18937)], integers[QueueHelper.SearchFile(18941)], integers[QueueHelper.SearchFile(18945)]);
								break;
						}
					}
				}
				return o;
			}
			set
			{
				if (value != null)
				{
					// The value's kind is checked against looked-up constants before anything is
					// written. A rejected kind throws ArgumentOutOfRangeException and leaves the
					// dictionary as it was.
					int exitDevice = (int)value.NavigateAssembly.ExitDevice;
					bool invalid;
					if ((exitDevice != QueueHelper.SearchFile(18949)) && (exitDevice != QueueHelper.SearchFile(18953)))
					{
						invalid = (exitDevice == QueueHelper.SearchFile(18957) ? 1 : 0) == QueueHelper.SearchFile(18961);
					}
					else
					{
						invalid = QueueHelper.SearchFile(18965) != 0;
					}
					if (invalid)
					{
						throw new ArgumentOutOfRangeException(LineManager.ExtractControl(29211), LineManager.ExtractControl(29234));
					}
					// The sub-dictionary is created on demand, so the first assignment also works
					// on an object that has no outputEnabled entry yet.
					PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
					if (instance == null)
					{
						instance = new PdfDictionary();
						BuildAssistant[AspectSettings.outputEnabled] = instance;
					}
					double[] scannedComputers = value.UncheckTextFile;
					PdfArray imageList = new PdfArray(scannedComputers);
					instance[AspectSettings.timerCollection] = imageList;
				}
				else
				{
					// Null clears the entry. If the dictionary's PublishImage value then matches a
					// looked-up constant, the whole outputEnabled entry is dropped.
					PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
					if (instance != null)
					{
						instance[AspectSettings.timerCollection] = null;
						if (instance.PublishImage == QueueHelper.SearchFile(18969))
						{
							BuildAssistant[AspectSettings.outputEnabled] = null;
						}
					}
				}
				// FormatRegistry runs on both paths, after the dictionary has changed.
				FormatRegistry(QueueHelper.SearchFile(18973) != 0);
			}
		}

		/// <summary>
		/// Number kept in the idCollection sub-dictionary, read through EnableSelection with a
		/// looked-up fallback. A missing sub-dictionary yields a separate looked-up default.
		/// </summary>
		public double AttachDirectory
		{
			get
			{
				double o = QueueHelper.ToggleAssistant(18977);
				PdfDictionary instance = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
				if (instance != null)
				{
					o = instance.EnableSelection(LineManager.ExtractControl(14995), QueueHelper.ToggleAssistant(18985));
				}
				return o;
			}
			set
			{
				// Values below a looked-up floor throw before the dictionary is touched.
				if (value < QueueHelper.ToggleAssistant(18993))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(29311));
				}
				// The current value is read back through the getter and compared with the new one.
				// The write and the FormatRegistry call happen only when that comparison gives the
				// looked-up result.
				if ((value == AttachDirectory ? 1 : 0) == QueueHelper.SearchFile(19001))
				{
					PdfDictionary instance = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
					// A recreated sub-dictionary gets the same managerHeader entry that the
					// parameterless constructor writes.
					if (instance == null)
					{
						instance = new PdfDictionary();
						BuildAssistant[AspectSettings.idCollection] = instance;
						instance[AspectSettings.managerHeader] = AspectSettings.managerHeader;
					}
					instance[AspectSettings.firstSyncObject] = new PdfNumber(value);
					FormatRegistry(QueueHelper.SearchFile(19005) != 0);
				}
			}
		}

		/// <summary>
		/// Works like HideWindow on the same outputEnabled sub-dictionary, but reads its array
		/// under its own key and the setter writes under nameMap. The length cases and the kind
		/// validation have the same shape, with their own constants.
		/// </summary>
		public MethodSerializer JoinAction
		{
			get
			{
				MethodSerializer o = null;
				PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
				if (instance != null)
				{
					PdfArray imageList1 = instance.InsertActivity(LineManager.ExtractControl(29334), null);
					if (imageList1 != null)
					{
						double[] integers2 = imageList1.IncreaseDomain();
						switch (integers2.Length - QueueHelper.SearchFile(19009))
						{
							case 0:
								o = new ConfigAttribute(integers2[QueueHelper.SearchFile(19013)]);
								break;
							case 2:
								o = new ConditionContext((byte)(QueueHelper.ToggleAssistant(19017) * integers2[QueueHelper.SearchFile(19025)] + QueueHelper.ToggleAssistant(19029)), (byte)(QueueHelper.ToggleAssistant(19037) * integers2[QueueHelper.SearchFile(19045)] + QueueHelper.ToggleAssistant(19049)), (byte)(QueueHelper.ToggleAssistant(19057) * integers2[QueueHelper.SearchFile(19065)] + QueueHelper.ToggleAssistant(19069)));
								break;
							case 3:
								o = new StubQueue(integers2[QueueHelper.SearchFile(19077)], integers2[QueueHelper.SearchFile(19081)], integers2[QueueHelper.SearchFile(19085)], integers2[QueueHelper.SearchFile(19089)]);
								break;
						}
					}
				}
				return o;
			}
			set
			{
				if (value != null)
				{
					int exitDevice = (int)value.NavigateAssembly.ExitDevice;
					bool invalid;
					if ((exitDevice != QueueHelper.SearchFile(19093)) && (exitDevice != QueueHelper.SearchFile(19097)))
					{
						invalid = (exitDevice == QueueHelper.SearchFile(19101) ? 1 : 0) == QueueHelper.SearchFile(19105);
					}
					else
					{
						invalid = QueueHelper.SearchFile(19109) != 0;
					}
					if (invalid)
					{
						throw new ArgumentOutOfRangeException(LineManager.ExtractControl(29341), LineManager.ExtractControl(29372));
					}
					PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
					if (instance == null)
					{
						instance = new PdfDictionary();
						BuildAssistant[AspectSettings.outputEnabled] = instance;
					}
					double[] scannedComputers = value.UncheckTextFile;
					PdfArray imageList = new PdfArray(scannedComputers);
					instance[AspectSettings.nameMap] = imageList;
				}
				else
				{
					PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
					if (instance != null)
					{
						instance[AspectSettings.nameMap] = null;
						if (instance.PublishImage == QueueHelper.SearchFile(19113))
						{
							BuildAssistant[AspectSettings.outputEnabled] = null;
						}
					}
				}
				FormatRegistry(QueueHelper.SearchFile(19117) != 0);
			}
		}

		public MethodSerializer CloseDisk
		{
			get
			{
				MethodSerializer queue = null;
				// An empty text skips parsing and returns null.
				string str = ConditionLayout.RebuildToolbar(BuildAssistant);
				if (str != "")
				{
					char[] separators = new char[QueueHelper.SearchFile(19121)];
					// BuildFile fills the separator array from a looked-up table, and the split
					// options are looked up as well.
					QueueHelper.BuildFile(separators, 19125);
					string[] fields = str.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(19132));
					// The index starts from the field count less a looked-up amount and is reduced
					// by a looked-up step each pass. The loop ends as soon as a token yields a
					// value, so the first match in this scan order wins.
					for (int i = fields.Length - QueueHelper.SearchFile(19136); (i < QueueHelper.SearchFile(19368) ? 1 : 0) == QueueHelper.SearchFile(19372); i -= QueueHelper.SearchFile(19364))
					{
						string key = fields[i];
						// Each recognized token is preceded by its operands, so values are read at
						// fixed offsets before i. The invariant culture means a period decimal
						// separator is expected whatever the user's locale, and non-numeric text
						// makes double.Parse throw FormatException.
						if (key == LineManager.ExtractControl(29457))
						{
							double num4 = double.Parse(fields[i - QueueHelper.SearchFile(19140)], (NumberStyles)QueueHelper.SearchFile(19144), CultureInfo.InvariantCulture);
							queue = new ConfigAttribute(num4);
						}
						else if (key == LineManager.ExtractControl(29460))
						{
							double num5 = double.Parse(fields[i - QueueHelper.SearchFile(19148)], (NumberStyles)QueueHelper.SearchFile(19152), CultureInfo.InvariantCulture);
							double num6 = double.Parse(fields[i - QueueHelper.SearchFile(19156)], (NumberStyles)QueueHelper.SearchFile(19160), CultureInfo.InvariantCulture);
							double num7 = double.Parse(fields[i - QueueHelper.SearchFile(19164)], (NumberStyles)QueueHelper.SearchFile(19168), CultureInfo.InvariantCulture);
							// The three parsed fields go to ConditionContext in the reverse order
							// of their reads, with num7 first, each scaled, offset and truncated
							// to a byte.
							queue = new ConditionContext((byte)(num7 * QueueHelper.ToggleAssistant(19172) + QueueHelper.ToggleAssistant(19180)), (byte)(num6 * QueueHelper.ToggleAssistant(19188) + QueueHelper.ToggleAssistant(19196)), (byte)(num5 * QueueHelper.ToggleAssistant(19204) + QueueHelper.ToggleAssistant(19212)));
						}
						else if (key == LineManager.ExtractControl(29465))
						{
							double num8 = double.Parse(fields[i - QueueHelper.SearchFile(19220)], (NumberStyles)QueueHelper.SearchFile(19224), CultureInfo.InvariantCulture);
							double num9 = double.Parse(fields[i - QueueHelper.SearchFile(19228)], (NumberStyles)QueueHelper.SearchFile(19232), CultureInfo.InvariantCulture);
							double num10 = double.Parse(fields[i - QueueHelper.SearchFile(19236)], (NumberStyles)QueueHelper.SearchFile(19240), CultureInfo.InvariantCulture);
							double num11 = double.Parse(fields[i - QueueHelper.SearchFile(19244)], (NumberStyles)QueueHelper.SearchFile(19248), CultureInfo.InvariantCulture);
							// StubQueue also receives its four values in the reverse order they
							// were read.
							queue = new StubQueue(num11, num10, num9, num8);
						}
						else if (key == LineManager.ExtractControl(29468))
						{
							// This form has a variable operand count. Preceding fields are
							// collected until one fails to parse, each is inserted at a looked-up
							// list position, and the list's count then picks the same three cases
							// as HideWindow.
							List<double> list = new List<double>();
							for (int num2 = i - QueueHelper.SearchFile(19252); (num2 < QueueHelper.SearchFile(19272) ? 1 : 0) == QueueHelper.SearchFile(19276); num2 -= QueueHelper.SearchFile(19268))
							{
								double result = QueueHelper.ToggleAssistant(19256);
								// This TryParse uses the invariant culture, like the
								// parses above, so the same text parses the same way
								// here.
								if (double.TryParse(fields[num2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
								{
									list.Insert(QueueHelper.SearchFile(19264), result);
								}
								else
								{
									break;
								}
							}
							switch (list.Count - QueueHelper.SearchFile(19280))
							{
								case 0:
									queue = new ConfigAttribute(list[QueueHelper.SearchFile(19284)]);
									break;
								case 2:
									queue = new ConditionContext((byte)(list[QueueHelper.SearchFile(19288)] * QueueHelper.ToggleAssistant(19292) + QueueHelper.ToggleAssistant(19300)), (byte)(list[QueueHelper.SearchFile(19308)] * QueueHelper.ToggleAssistant(19312) + QueueHelper.ToggleAssistant(19320)), (byte)(list[QueueHelper.SearchFile(19328)] * QueueHelper.ToggleAssistant(19332) + QueueHelper.ToggleAssistant(19340)));
									break;
								case 3:
									queue = new StubQueue(list[QueueHelper.SearchFile(19348)], list[QueueHelper.SearchFile(19352)], list[QueueHelper.SearchFile(19356)], list[QueueHelper.SearchFile(19360)]);
									break;
							}
						}
						// An unrecognized token leaves queue null, so the scan moves on to the
						// next field.
						if (queue != null)
						{
							break;
						}
					}
				}
				return queue;
			}
			set
			{
				// Only the kind is validated here. The value is not stored as such: ShowWindow
				// renders it, together with the current activeWrapper, into the text entry, and
				// the getter recovers it by parsing that text.
				if (value != null)
				{
					int exitDevice = (int)value.NavigateAssembly.ExitDevice;
					bool invalid;
					if ((exitDevice != QueueHelper.SearchFile(19376)) && (exitDevice != QueueHelper.SearchFile(19380)))
					{
						invalid = (exitDevice == QueueHelper.SearchFile(19384) ? 1 : 0) == QueueHelper.SearchFile(19388);
					}
					else
					{
						invalid = QueueHelper.SearchFile(19392) != 0;
					}
					if (invalid)
					{
						throw new ArgumentOutOfRangeException(LineManager.ExtractControl(29473), LineManager.ExtractControl(29492));
					}
				}
				ShowWindow(activeWrapper, value);
				FormatRegistry(QueueHelper.SearchFile(19396) != 0);
			}
		}

		/// <summary>
		/// Integer stored under querySet in the outputEnabled sub-dictionary and read back through
		/// ToggleMemory with a looked-up key and fallback.
		/// </summary>
		public override int ClearFile
		{
			get
			{
				int o = QueueHelper.SearchFile(19400);
				PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
				if (instance != null)
				{
					o = instance.ToggleMemory(LineManager.ExtractControl(14985), QueueHelper.SearchFile(19404));
				}
				return o;
			}
			set
			{
				bool invalid;
				// Zero and a few looked-up values are accepted; anything else throws
				// ArgumentOutOfRangeException before the dictionary is touched.
				if ((value != 0) && (value != QueueHelper.SearchFile(19408)) && (value != QueueHelper.SearchFile(19412)))
				{
					invalid = (value == QueueHelper.SearchFile(19416) ? 1 : 0) == QueueHelper.SearchFile(19420);
				}
				else
				{
					invalid = QueueHelper.SearchFile(19424) != 0;
				}
				if (invalid)
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14951));
				}
				// The write and FormatRegistry happen only when the comparison with the current
				// value gives the looked-up result. The sub-dictionary is created if it is
				// missing.
				if ((value == ClearFile ? 1 : 0) == QueueHelper.SearchFile(19428))
				{
					PdfDictionary instance = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
					if (instance == null)
					{
						instance = new PdfDictionary();
						BuildAssistant[AspectSettings.outputEnabled] = instance;
					}
					instance[AspectSettings.querySet] = new PdfNumber((double)value);
					FormatRegistry(QueueHelper.SearchFile(19432) != 0);
				}
			}
		}

		public OptionsTree SearchMemory
		{
			get
			{
				return activeWrapper;
			}
			set
			{
				activeWrapper = value;
				// A MemoryLoader tree has its GenerateView flag set before it is rendered.
				MemoryLoader loader = activeWrapper as MemoryLoader;
				if (loader != null)
				{
					loader.GenerateView = QueueHelper.SearchFile(19436) != 0;
				}
				// CloseDisk is read here, before ShowWindow replaces the text, so the colour
				// parsed from the old text carries over into the new one while the tree changes.
				ShowWindow(activeWrapper, CloseDisk);
				FormatRegistry(QueueHelper.SearchFile(19440) != 0);
			}
		}

		public OptionsTree CloneIcon
		{
			get
			{
				return nextUrl;
			}
			set
			{
				nextUrl = value;
			}
		}

		/// <summary>
		/// The getter checks the CheckPath, ListPage and ReplaceGroup flags in that order, so the
		/// first true flag wins, and maps the chosen number to an AddinStack. A number matching
		/// none of cases 0 to 3 leaves the looked-up default. The setter stores the value as a
		/// number under previousVersion.
		/// </summary>
		public AddinStack CloseVector
		{
			get
			{
				AddinStack folderUpdate = (AddinStack)QueueHelper.SearchFile(19444);
				int num = QueueHelper.SearchFile(19448);
				if (CheckPath)
				{
					num = QueueHelper.SearchFile(19452);
				}
				else if (ListPage)
				{
					num = QueueHelper.SearchFile(19456);
				}
				else if (ReplaceGroup)
				{
					num = QueueHelper.SearchFile(19460);
				}
				else
				{
					num = QueueHelper.SearchFile(19464);
				}
				switch (num)
				{
					case 3:
						folderUpdate = (AddinStack)QueueHelper.SearchFile(19468);
						break;
					case 2:
						folderUpdate = (AddinStack)QueueHelper.SearchFile(19472);
						break;
					case 1:
						folderUpdate = (AddinStack)QueueHelper.SearchFile(19476);
						break;
					case 0:
						folderUpdate = (AddinStack)QueueHelper.SearchFile(19480);
						break;
				}
				return folderUpdate;
			}
			set
			{
				BuildAssistant[AspectSettings.previousVersion] = new PdfNumber((double)(int)value);
			}
		}

		/// <summary>
		/// Counts the entries of address.CheckServer whose TestConfig matches a looked-up value,
		/// walking from a looked-up start up to and including this object.
		/// </summary>
		public int ExitMenuItem
		{
			get
			{
				int num = QueueHelper.SearchFile(19484);
				if (address != null)
				{
					for (int i = QueueHelper.SearchFile(19488); i < address.CheckServer.Count; i += QueueHelper.SearchFile(19500))
					{
						if ((int)address.CheckServer[i].TestConfig == QueueHelper.SearchFile(19492))
						{
							num += QueueHelper.SearchFile(19496);
						}
						if ((object)address.CheckServer[i] == this)
						{
							break;
						}
					}
				}
				return num;
			}
			set
			{
				// Values below a looked-up floor are clamped to a looked-up value instead of being
				// rejected.
				if (value < QueueHelper.SearchFile(19504))
				{
					value = QueueHelper.SearchFile(19508);
				}
				int num = ExitMenuItem;
				bool move = num == value ? QueueHelper.SearchFile(19512) != 0 : address != null;
				if (move)
				{
					// num2 is the number of matching entries still to pass, and num3 counts the
					// list slots stepped over. The walk goes toward the start when num2 is below a
					// looked-up threshold and toward the end otherwise, and it stops once num2
					// reaches a looked-up target.
					int num2 = value - num;
					int num3 = QueueHelper.SearchFile(19516);
					int num4 = address.CheckServer.IndexOf((AssistantConverter)this);
					if (num2 < QueueHelper.SearchFile(19520))
					{
						for (int i = num4 - QueueHelper.SearchFile(19524); (i < QueueHelper.SearchFile(19548) ? 1 : 0) == QueueHelper.SearchFile(19552); i -= QueueHelper.SearchFile(19544))
						{
							num3 -= QueueHelper.SearchFile(19528);
							if ((int)address.CheckServer[i].TestConfig == QueueHelper.SearchFile(19532))
							{
								num2 += QueueHelper.SearchFile(19536);
							}
							if (num2 == QueueHelper.SearchFile(19540))
							{
								break;
							}
						}
					}
					else
					{
						for (int j = num4 + QueueHelper.SearchFile(19556); j < address.CheckServer.Count; j += QueueHelper.SearchFile(19576))
						{
							num3 += QueueHelper.SearchFile(19560);
							if ((int)address.CheckServer[j].TestConfig == QueueHelper.SearchFile(19564))
							{
								num2 -= QueueHelper.SearchFile(19568);
							}
							if (num2 == QueueHelper.SearchFile(19572))
							{
								break;
							}
						}
					}
					// Moves this object within the list by the accumulated slot offset num3.
					bool flag = address.CheckServer.ExtractControl(this, num3);
				}
			}
		}

		public override void InsertActivity(ConnectionContext keywordsID)
		{
			// ViewToolbox is read before base.InsertActivity runs, and that earlier value is the
			// folder used for the removal below.
			FileLayout folder = ViewToolbox;
			base.InsertActivity(keywordsID);
			address = folder;
			// If the store's UncheckDevice count matches a looked-up value, the whole store is
			// removed from the folder's ClearFile collection; otherwise only this object is
			// removed from UncheckDevice. address is set only for the length of this method.
			if (UnregisterActivator.UncheckDevice.Count == QueueHelper.SearchFile(19580))
			{
				bool flag = folder.ClearFile.Remove(UnregisterActivator);
			}
			else
			{
				bool flag = UnregisterActivator.UncheckDevice.Remove(this);
			}
			address = null;
		}

		internal override void DeleteIcon()
		{
			base.DeleteIcon();
		}

		/// <summary>
		/// Rebuilds activeWrapper from the stored text. A preceding field, prefixed with a
		/// looked-up string, becomes the name passed to ConditionLayout.ToggleDialog, and another
		/// preceding field is parsed into SaveConnection.
		/// </summary>
		internal void DeleteCondition()
		{
			string str = "";
			double num = QueueHelper.ToggleAssistant(19584);
			string str2 = ConditionLayout.RebuildToolbar(BuildAssistant);
			if (str2 != "")
			{
				char[] separators = new char[QueueHelper.SearchFile(19592)];
				QueueHelper.BuildFile(separators, 19596);
				string[] fields = str2.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(19605));
				// Unlike CloseDisk, this loop does not stop at a match, so the last match in scan
				// order sets both the name and the number.
				for (int i = fields.Length - QueueHelper.SearchFile(19609); (i < QueueHelper.SearchFile(19641) ? 1 : 0) == QueueHelper.SearchFile(19645); i -= QueueHelper.SearchFile(19637))
				{
					if (fields[i] == LineManager.ExtractControl(29565))
					{
						// The preceding index is compared against a bound first. When that check
						// does not pass, str keeps its earlier value.
						if ((i - QueueHelper.SearchFile(19613) < QueueHelper.SearchFile(19617) ? 1 : 0) == QueueHelper.SearchFile(19621))
						{
							str = LineManager.ExtractControl(2002) + fields[i - QueueHelper.SearchFile(19625)];
						}
						// A failed TryParse sets num to 0, which replaces the looked-up starting
						// value.
						double.TryParse(fields[i - QueueHelper.SearchFile(19629)], (NumberStyles)QueueHelper.SearchFile(19633), CultureInfo.InvariantCulture, out num);
					}
				}
			}
			// An empty name or a missing dictionary leaves activeWrapper as it was, while a null
			// from OptionsTree.PublishImage sets it to null.
			if (str != "")
			{
				PdfDictionary layout = ConditionLayout.ToggleDialog(BuildAssistant, str);
				if (layout != null)
				{
					activeWrapper = OptionsTree.PublishImage(layout);
					if (activeWrapper != null)
					{
						activeWrapper.SaveConnection = num;
					}
				}
			}
		}

		/// <summary>
		/// Runs the base load first. If the firstName sub-dictionary is missing, linePosition and
		/// managerCache keep their current values.
		/// </summary>
		internal override void LoadReference()
		{
			base.LoadReference();
			PdfDictionary instance = BuildAssistant[AspectSettings.firstName] as PdfDictionary;
			if (instance != null)
			{
				CopyCommand(instance, LineManager.ExtractControl(29190), ref linePosition);
				CopyCommand(instance, LineManager.ExtractControl(29197), ref managerCache);
			}
		}

		/// <summary>
		/// Produces the text that CloseDisk and DeleteCondition parse back. The tree part combines
		/// the tree's name, which is IncreaseDomain when windowAvailable is null, passed through
		/// ToolboxSettings.ToggleAssistant, with its SaveConnection. Formatting uses the invariant
		/// culture, matching the parsers. Each part is empty when its argument is null, so two
		/// nulls give an empty string.
		/// </summary>
		internal virtual string CheckServer(OptionsTree keywordsID, string windowAvailable, MethodSerializer firstCategory)
		{
			string str = "";
			if (keywordsID != null)
			{
				if (windowAvailable == null)
				{
					windowAvailable = keywordsID.IncreaseDomain;
				}
				object[] args = new object[QueueHelper.SearchFile(19649)];
				args[QueueHelper.SearchFile(19653)] = ToolboxSettings.ToggleAssistant(windowAvailable, QueueHelper.SearchFile(19657) != 0);
				args[QueueHelper.SearchFile(19661)] = keywordsID.SaveConnection;
				str = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(29570), args);
			}
			string str2 = "";
			if (firstCategory != null)
			{
				// inputIndices is filled by OpenOutline. The returned component count picks the
				// format string. A count matching no case leaves out the colour part.
				switch (firstCategory.OpenOutline(inputIndices, QueueHelper.SearchFile(19665)) - QueueHelper.SearchFile(19669))
				{
					case 0:
					{
						object[] args1 = new object[QueueHelper.SearchFile(19673)];
						args1[QueueHelper.SearchFile(19677)] = inputIndices[QueueHelper.SearchFile(19681)];
						str2 = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(29611), args1);
						break;
					}
					case 2:
					{
						object[] args3 = new object[QueueHelper.SearchFile(19685)];
						args3[QueueHelper.SearchFile(19689)] = inputIndices[QueueHelper.SearchFile(19693)];
						args3[QueueHelper.SearchFile(19697)] = inputIndices[QueueHelper.SearchFile(19701)];
						args3[QueueHelper.SearchFile(19705)] = inputIndices[QueueHelper.SearchFile(19709)];
						str2 = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(29642), args3);
						break;
					}
					case 3:
					{
						object[] args4 = new object[QueueHelper.SearchFile(19713)];
						args4[QueueHelper.SearchFile(19717)] = inputIndices[QueueHelper.SearchFile(19721)];
						args4[QueueHelper.SearchFile(19725)] = inputIndices[QueueHelper.SearchFile(19729)];
						args4[QueueHelper.SearchFile(19733)] = inputIndices[QueueHelper.SearchFile(19737)];
						args4[QueueHelper.SearchFile(19741)] = inputIndices[QueueHelper.SearchFile(19745)];
						str2 = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(29727), args4);
						break;
					}
				}
			}
			return str + str2;
		}

		internal void ShowWindow(OptionsTree keywordsID, MethodSerializer windowAvailable)
		{
			string text = CheckServer(keywordsID, null, windowAvailable);
			// Replaces whatever text containerList held before.
			BuildAssistant[AspectSettings.containerList] = new SolutionService(text);
			if (keywordsID != null)
			{
				PdfDictionary instance1 = BuildAssistant[AspectSettings.versionPosition] as PdfDictionary;
				if (instance1 == null)
				{
					instance1 = new PdfDictionary();
					BuildAssistant[AspectSettings.versionPosition] = instance1;
				}
				// A new one-entry dictionary replaces addressInstance on every call, so only the
				// current tree's name maps to its TestNetwork.
				PdfDictionary instance2 = new PdfDictionary();
				instance2[keywordsID.IncreaseDomain] = keywordsID.TestNetwork;
				instance1[AspectSettings.addressInstance] = instance2;
			}
		}

		/// <summary>
		/// Draws the JoinAction colour over the editor's area, and draws nothing when JoinAction is
		/// null. Every call targets the same UnregisterActivator in a fixed order: a four-point
		/// path built from ToggleMenu, LoadConnection and looked-up constants, then DisableAddin,
		/// the colour space and finally the components.
		/// </summary>
		internal virtual void EnableSelection(LineEditor keywordsID)
		{
			MethodSerializer joinAction = JoinAction;
			if (joinAction != null)
			{
				double num = keywordsID.ToggleMenu;
				double num2 = keywordsID.LoadConnection;
				ClientHelper.UncheckDevice(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, QueueHelper.ToggleAssistant(19749), QueueHelper.ToggleAssistant(19757));
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, num, QueueHelper.ToggleAssistant(19765));
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, num, num2);
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, QueueHelper.ToggleAssistant(19773), num2);
				ClientHelper.DisableAddin(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
				ClientHelper.NavigateAssembly(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, joinAction.NavigateAssembly.BuildDevice);
				// OpenOutline fills the shared inputIndices buffer and returns how many entries it
				// wrote. EnableWindow has to come after it so that it reads this colour's values
				// and not ones left by an earlier call.
				int num3 = joinAction.OpenOutline(inputIndices, QueueHelper.SearchFile(19781));
				ClientHelper.EnableWindow(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, joinAction.NavigateAssembly, inputIndices, QueueHelper.SearchFile(19785), num3);
				ClientHelper.GenerateRegistry(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
			}
		}

		/// <summary>
		/// Draws the HideWindow colour inset by AttachDirectory and returns the inset values. When
		/// HideWindow is set, drawing happens only if AttachDirectory exceeds a looked-up
		/// threshold; when it is null, a looked-up constant decides.
		/// </summary>
		internal virtual double[] LoadDeployment(LineEditor keywordsID, bool windowAvailable)
		{
			MethodSerializer hideWindow = HideWindow;
			double attachDirectory = AttachDirectory;
			double num = QueueHelper.ToggleAssistant(19789);
			double num2 = QueueHelper.ToggleAssistant(19797);
			double num3 = QueueHelper.ToggleAssistant(19805);
			double num4 = QueueHelper.ToggleAssistant(19813);
			bool draw = hideWindow == null ? QueueHelper.SearchFile(19829) != 0 : attachDirectory > QueueHelper.ToggleAssistant(19821);
			if (draw)
			{
				double num5 = keywordsID.ToggleMenu;
				double num6 = keywordsID.LoadConnection;
				// Every path point is moved by AttachDirectory divided by a looked-up factor, so
				// the inset grows in proportion to AttachDirectory.
				ClientHelper.UncheckDevice(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, attachDirectory / QueueHelper.ToggleAssistant(19833), attachDirectory / QueueHelper.ToggleAssistant(19841));
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, num5 - attachDirectory / QueueHelper.ToggleAssistant(19849), attachDirectory / QueueHelper.ToggleAssistant(19857));
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, num5 - attachDirectory / QueueHelper.ToggleAssistant(19865), num6 - attachDirectory / QueueHelper.ToggleAssistant(19873));
				ClientHelper.ToggleMenu(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, attachDirectory / QueueHelper.ToggleAssistant(19881), num6 - attachDirectory / QueueHelper.ToggleAssistant(19889));
				ClientHelper.DisableAddin(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
				ClientHelper.SaveComponent(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, hideWindow.NavigateAssembly.BuildDevice);
				int num7 = hideWindow.OpenOutline(inputIndices, QueueHelper.SearchFile(19897));
				ClientHelper.UncheckTextFile(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, hideWindow.NavigateAssembly, inputIndices, QueueHelper.SearchFile(19901), num7);
				// CheckBookmark receives the raw AttachDirectory after the colour has been set.
				ClientHelper.CheckBookmark(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator, attachDirectory);
				ClientHelper.SelectResource(keywordsID.InsertActivity.OpenNetwork.UnregisterActivator);
				// After drawing, all four written entries equal AttachDirectory, so a value of 2
				// gives 2 in each of them. Without drawing they keep their looked-up defaults.
				num4 = num3 = num2 = num = attachDirectory;
			}
			double[] result = new double[QueueHelper.SearchFile(19905)];
			result[QueueHelper.SearchFile(19909)] = num;
			result[QueueHelper.SearchFile(19913)] = num2;
			result[QueueHelper.SearchFile(19917)] = num3;
			result[QueueHelper.SearchFile(19921)] = num4;
			return result;
		}

	}
}
