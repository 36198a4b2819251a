/*
 * Exposes typed properties over a key/value dictionary (JoinEmulator, inherited from MenuInvoker)
 * that holds PDF-style objects. Each getter reads one entry, converts it to an enum, number,
 * colour, string or array, and falls back to a default from QueueHelper when the entry is absent
 * or of another type. Each setter writes the matching object (GroupEditor, PdfNumber, PdfArray,
 * PdfBoolean or SolutionService) under the same key, so a value read back matches what was
 * written. Each constructor stamps a fixed entry under AspectSettings.userDataList before any
 * property is used. ToolboxTree holds string constants named after standard tagged-PDF structure
 * types.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Groups many attributes as properties, each bound to one AspectSettings key in the shared
	/// JoinEmulator dictionary; properties do not depend on one another, so they can be set in any
	/// order.
	/// </summary>
	public class DiskLoader : MenuInvoker
	{
		public DiskLoader()
		{
			// Runs before any property access, so every DiskLoader carries this userDataList entry
			// even if no other property is set.
			JoinEmulator[AspectSettings.userDataList] = AspectSettings.propStoreCache;
		}

		/// <summary>
		/// Enum stored as a string. The setter writes a looked-up prefix followed by the member
		/// name. The getter hands the stored string, or "" when absent, to
		/// ToolboxSettings.ToggleBitmap together with a default member from QueueHelper.SearchFile.
		/// </summary>
		public ActionEventArgs BuildFile
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<ActionEventArgs>(JoinEmulator.BuildEmulator(AspectSettings.rootReason, ""), (ActionEventArgs)QueueHelper.SearchFile(13676));
			}
			set
			{
				// Renaming an ActionEventArgs member changes what is written here, so values saved
				// under the old name no longer match on read.
				JoinEmulator[AspectSettings.rootReason] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Maps between FunctionLayout members and eight looked-up strings. The getter and setter
		/// use the same ExtractControl ids (25671 to 25748) in the same order, so each string
		/// round-trips to its member.
		/// </summary>
		public FunctionLayout DeleteDomain
		{
			get
			{
				// Kept when the entry is missing or matches none of the eight strings, because
				// BuildEmulator returns "" in that case.
				FunctionLayout result = (FunctionLayout)QueueHelper.SearchFile(13680);
				string text = JoinEmulator.BuildEmulator(AspectSettings.lineID, "");
				// The chain tests the strings in order and the first equal one wins; an
				// unrecognised string leaves the default in place.
				if (text == LineManager.ExtractControl(25671))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13728);
				}
				else if (text == LineManager.ExtractControl(25682))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13732);
				}
				else if (text == LineManager.ExtractControl(25693))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13736);
				}
				else if (text == LineManager.ExtractControl(25704))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13740);
				}
				else if (text == LineManager.ExtractControl(25715))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13744);
				}
				else if (text == LineManager.ExtractControl(25726))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13748);
				}
				else if (text == LineManager.ExtractControl(25737))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13752);
				}
				else if (text == LineManager.ExtractControl(25748))
				{
					result = (FunctionLayout)QueueHelper.SearchFile(13756);
				}
				return result;
			}
			set
			{
				// Pre-set so that a member not listed in the switch still writes the same string
				// as keywordsID instead of leaving text unassigned.
				string text = LineManager.ExtractControl(25671);
				switch (value)
				{
					case FunctionLayout.keywordsID:
						text = LineManager.ExtractControl(25671);
						break;
					case FunctionLayout.windowAvailable:
						text = LineManager.ExtractControl(25682);
						break;
					case FunctionLayout.lastHandler:
						text = LineManager.ExtractControl(25693);
						break;
					case FunctionLayout.firstCategory:
						text = LineManager.ExtractControl(25704);
						break;
					case FunctionLayout.previousLock:
						text = LineManager.ExtractControl(25715);
						break;
					case FunctionLayout.uriSet:
						text = LineManager.ExtractControl(25726);
						break;
					case FunctionLayout.urlCollection:
						text = LineManager.ExtractControl(25737);
						break;
					case FunctionLayout.urlLength:
						text = LineManager.ExtractControl(25748);
						break;
				}
				// Always writes a GroupEditor; this setter never removes the entry.
				JoinEmulator[AspectSettings.lineID] = new GroupEditor(text);
			}
		}

		/// <summary>
		/// Colour built from a PdfArray. The getter accepts only an array whose JoinTextFile count
		/// equals a looked-up value; anything else, including a missing entry, yields null.
		/// </summary>
		public ConditionContext DeployEditor
		{
			get
			{
				ConditionContext conditionContext = null;
				PdfArray referenceType = JoinEmulator[AspectSettings.keywordsList] as PdfArray;
				// The count check comes before indexing, so the three reads of array cannot fall
				// outside a shorter array of that count.
				if (referenceType != null && referenceType.JoinTextFile == QueueHelper.SearchFile(13760))
				{
					double[] array = referenceType.IncreaseDomain();
					// Each channel is (byte)(scale * component + offset), with scale, index and
					// offset from separate lookups. The cast drops the fraction, so a product of
					// 127.9 becomes 127.
					conditionContext = new ConditionContext((byte)(QueueHelper.ToggleAssistant(13768) * array[QueueHelper.SearchFile(13776)] + QueueHelper.ToggleAssistant(13780)), (byte)(QueueHelper.ToggleAssistant(13788) * array[QueueHelper.SearchFile(13796)] + QueueHelper.ToggleAssistant(13800)), (byte)(QueueHelper.ToggleAssistant(13808) * array[QueueHelper.SearchFile(13816)] + QueueHelper.ToggleAssistant(13820)));
				}
				return conditionContext;
			}
			set
			{
				// null assigns null to the entry; otherwise the colour's UncheckTextFile values
				// are wrapped in a new PdfArray.
				JoinEmulator[AspectSettings.keywordsList] = (value == null) ? null : new PdfArray(value.UncheckTextFile);
			}
		}

		/// <summary>
		/// Same colour conversion as DeployEditor, but under the captionPosition key and with its
		/// own scale, index and offset lookups.
		/// </summary>
		public ConditionContext LoadOutline
		{
			get
			{
				ConditionContext conditionContext = null;
				PdfArray referenceType = JoinEmulator[AspectSettings.captionPosition] as PdfArray;
				if (referenceType != null && referenceType.JoinTextFile == QueueHelper.SearchFile(13828))
				{
					double[] array = referenceType.IncreaseDomain();
					conditionContext = new ConditionContext((byte)(QueueHelper.ToggleAssistant(13836) * array[QueueHelper.SearchFile(13844)] + QueueHelper.ToggleAssistant(13848)), (byte)(QueueHelper.ToggleAssistant(13856) * array[QueueHelper.SearchFile(13864)] + QueueHelper.ToggleAssistant(13868)), (byte)(QueueHelper.ToggleAssistant(13876) * array[QueueHelper.SearchFile(13884)] + QueueHelper.ToggleAssistant(13888)));
				}
				return conditionContext;
			}
			set
			{
				JoinEmulator[AspectSettings.captionPosition] = (value == null) ? null : new PdfArray(value.UncheckTextFile);
			}
		}

		/// <summary>
		/// Enum-as-string property, same scheme as BuildFile, for a PaneCollection under
		/// propStoreInitialized.
		/// </summary>
		public PaneCollection ToggleBitmap
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<PaneCollection>(JoinEmulator.BuildEmulator(AspectSettings.propStoreInitialized, ""), (PaneCollection)QueueHelper.SearchFile(13896));
			}
			set
			{
				JoinEmulator[AspectSettings.propStoreInitialized] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Numeric property. The default comes from QueueHelper.ToggleAssistant and is replaced
		/// only when the entry is a PdfNumber; an entry of any other type reads as the default.
		/// </summary>
		public double IncreaseXmlFile
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(13900);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.dataMap] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				// Writes any double as-is, with no range check, unlike FormatTextFile or
				// AllocateNode.
				JoinEmulator[AspectSettings.dataMap] = new PdfNumber(value);
			}
		}

		public double OpenNetwork
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(13908);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.handlerEnabled] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.handlerEnabled] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Same colour conversion as DeployEditor under the activeLog key; the setter's reversed
		/// ternary has the same effect.
		/// </summary>
		public ConditionContext ListActivity
		{
			get
			{
				ConditionContext conditionContext = null;
				PdfArray referenceType = JoinEmulator[AspectSettings.activeLog] as PdfArray;
				if (referenceType != null && referenceType.JoinTextFile == QueueHelper.SearchFile(13916))
				{
					double[] array = referenceType.IncreaseDomain();
					conditionContext = new ConditionContext((byte)(QueueHelper.ToggleAssistant(13924) * array[QueueHelper.SearchFile(13932)] + QueueHelper.ToggleAssistant(13936)), (byte)(QueueHelper.ToggleAssistant(13944) * array[QueueHelper.SearchFile(13952)] + QueueHelper.ToggleAssistant(13956)), (byte)(QueueHelper.ToggleAssistant(13964) * array[QueueHelper.SearchFile(13972)] + QueueHelper.ToggleAssistant(13976)));
				}
				return conditionContext;
			}
			set
			{
				JoinEmulator[AspectSettings.activeLog] = (value != null) ? new PdfArray(value.UncheckTextFile) : null;
			}
		}

		/// <summary>
		/// Plain numeric property under the address key; the getter and setter behave like
		/// IncreaseXmlFile.
		/// </summary>
		public double AttachView
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(13984);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.address] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.address] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under captionCache; the pattern is the same as IncreaseXmlFile.
		/// </summary>
		public double ExitProject
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(13992);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.captionCache] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.captionCache] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under nodeHeader; the pattern is the same as IncreaseXmlFile.
		/// </summary>
		public double CheckBookmark
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14000);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.nodeHeader] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.nodeHeader] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under lineCache; the pattern is the same as IncreaseXmlFile.
		/// </summary>
		public double ResolvePane
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14008);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.lineCache] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.lineCache] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under nextCancel; the pattern is the same as IncreaseXmlFile.
		/// </summary>
		public double OpenOutline
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14016);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.nextCancel] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.nextCancel] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Enum-as-string property for a PaneLayout under colorHeader, using the same
		/// prefix-and-name scheme as BuildFile.
		/// </summary>
		public PaneLayout JoinStub
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<PaneLayout>(JoinEmulator.BuildEmulator(AspectSettings.colorHeader, ""), (PaneLayout)QueueHelper.SearchFile(14024));
			}
			set
			{
				JoinEmulator[AspectSettings.colorHeader] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Reads a PdfArray whose JoinTextFile count matches a looked-up value and builds a
		/// DomainDesigner from its doubles. Any other entry gives null.
		/// </summary>
		public DomainDesigner ToggleAssistant
		{
			get
			{
				DomainDesigner result = null;
				PdfArray referenceType = JoinEmulator[AspectSettings.sessionHandle] as PdfArray;
				if (referenceType != null && referenceType.JoinTextFile == QueueHelper.SearchFile(14028))
				{
					double[] array = referenceType.IncreaseDomain();
					// DomainDesigner receives the array returned by a second IncreaseDomain call,
					// not the local array.
					result = new DomainDesigner(referenceType.IncreaseDomain());
				}
				return result;
			}
			set
			{
				// Stores the DomainDesigner's own ExtractControl object, so its PdfArray type
				// decides whether the getter can read it back.
				JoinEmulator[AspectSettings.sessionHandle] = (value == null) ? null : value.ExtractControl;
			}
		}

		/// <summary>
		/// Number with a lower bound. Values at or above the looked-up threshold are stored as a
		/// PdfNumber. Lower values are stored as the string token from ExtractControl(25759), which
		/// the getter then reports as the default.
		/// </summary>
		public double FormatTextFile
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14036);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.rootFont] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				// Written as !(value < t) rather than value >= t, so NaN, which fails every
				// comparison, takes this branch and is stored as a number.
				if (!(value < QueueHelper.ToggleAssistant(14044)))
				{
					JoinEmulator[AspectSettings.rootFont] = new PdfNumber(value);
				}
				else
				{
					JoinEmulator[AspectSettings.rootFont] = new GroupEditor(LineManager.ExtractControl(25759));
				}
			}
		}

		/// <summary>
		/// Same thresholded scheme as FormatTextFile under valuesHeader, with its own default and
		/// threshold lookups but the same token 25759.
		/// </summary>
		public double DisableOutline
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14052);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.valuesHeader] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				if (!(value < QueueHelper.ToggleAssistant(14060)))
				{
					JoinEmulator[AspectSettings.valuesHeader] = new PdfNumber(value);
				}
				else
				{
					JoinEmulator[AspectSettings.valuesHeader] = new GroupEditor(LineManager.ExtractControl(25759));
				}
			}
		}

		/// <summary>
		/// Enum-as-string property for a DockingPaneCollection under idLength, using the BuildFile
		/// scheme.
		/// </summary>
		public DockingPaneCollection SortEmulator
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<DockingPaneCollection>(JoinEmulator.BuildEmulator(AspectSettings.idLength, ""), (DockingPaneCollection)QueueHelper.SearchFile(14068));
			}
			set
			{
				JoinEmulator[AspectSettings.idLength] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Enum-as-string property for a DriveQueue under dataInitialized, using the BuildFile
		/// scheme.
		/// </summary>
		public DriveQueue PublishReference
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<DriveQueue>(JoinEmulator.BuildEmulator(AspectSettings.dataInitialized, ""), (DriveQueue)QueueHelper.SearchFile(14072));
			}
			set
			{
				JoinEmulator[AspectSettings.dataInitialized] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Enum-as-string property for a PaneCollection under childLog, using the BuildFile scheme.
		/// </summary>
		public PaneCollection BatchBuildToolbar
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<PaneCollection>(JoinEmulator.BuildEmulator(AspectSettings.childLog, ""), (PaneCollection)QueueHelper.SearchFile(14076));
			}
			set
			{
				JoinEmulator[AspectSettings.childLog] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Plain numeric property under keywordsDisposed; the pattern is the same as
		/// IncreaseXmlFile.
		/// </summary>
		public double BuildDevice
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14080);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.keywordsDisposed] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.keywordsDisposed] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under containerToken; the pattern is the same as IncreaseXmlFile.
		/// </summary>
		public double IncreaseForm
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14088);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.containerToken] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.containerToken] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Number that may instead be stored as one of two string tokens. The getter sees only the
		/// PdfNumber case; either token reads back as the default.
		/// </summary>
		public double SaveComponent
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14096);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.lastOptions] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				// value <= t is turned into 1 or 0 and compared with a looked-up integer. A match
				// stores the token from ExtractControl(22180); the second test does the same with
				// another threshold and stores token 25759.
				if ((!(value <= QueueHelper.ToggleAssistant(14104)) ? 1 : 0) == QueueHelper.SearchFile(14112))
				{
					JoinEmulator[AspectSettings.lastOptions] = new GroupEditor(LineManager.ExtractControl(22180));
				}
				else if ((!(value <= QueueHelper.ToggleAssistant(14116)) ? 1 : 0) == QueueHelper.SearchFile(14124))
				{
					JoinEmulator[AspectSettings.lastOptions] = new GroupEditor(LineManager.ExtractControl(25759));
				}
				else
				{
					// Reached only when neither comparison matched, so only values outside both
					// token cases are kept as numbers.
					JoinEmulator[AspectSettings.lastOptions] = new PdfNumber(value);
				}
			}
		}

		/// <summary>
		/// Maps ActionDesigner members to three looked-up strings, one of which (22180) is also a
		/// token used by SaveComponent. Unrecognised or missing strings give the default member.
		/// </summary>
		public ActionDesigner NavigateAssembly
		{
			get
			{
				ActionDesigner result = (ActionDesigner)QueueHelper.SearchFile(14128);
				string text = JoinEmulator.BuildEmulator(AspectSettings.wrapperInitialized, "");
				if (text == LineManager.ExtractControl(25770))
				{
					result = (ActionDesigner)QueueHelper.SearchFile(14132);
				}
				else if (text == LineManager.ExtractControl(25779))
				{
					result = (ActionDesigner)QueueHelper.SearchFile(14136);
				}
				else if (text == LineManager.ExtractControl(22180))
				{
					result = (ActionDesigner)QueueHelper.SearchFile(14140);
				}
				return result;
			}
			set
			{
				// Unlisted members fall through the switch and write the 22180 string, the same as
				// firstCategory.
				string text = LineManager.ExtractControl(22180);
				switch (value)
				{
					case ActionDesigner.firstCategory:
						text = LineManager.ExtractControl(22180);
						break;
					case ActionDesigner.windowAvailable:
						text = LineManager.ExtractControl(25770);
						break;
					case ActionDesigner.keywordsID:
						text = LineManager.ExtractControl(25779);
						break;
				}
				JoinEmulator[AspectSettings.wrapperInitialized] = new GroupEditor(text);
			}
		}

		/// <summary>
		/// Same colour conversion as DeployEditor, under the nameDisposed key.
		/// </summary>
		public ConditionContext UncheckTextFile
		{
			get
			{
				ConditionContext conditionContext = null;
				PdfArray referenceType = JoinEmulator[AspectSettings.nameDisposed] as PdfArray;
				if (referenceType != null && referenceType.JoinTextFile == QueueHelper.SearchFile(14144))
				{
					double[] array = referenceType.IncreaseDomain();
					conditionContext = new ConditionContext((byte)(QueueHelper.ToggleAssistant(14152) * array[QueueHelper.SearchFile(14160)] + QueueHelper.ToggleAssistant(14164)), (byte)(QueueHelper.ToggleAssistant(14172) * array[QueueHelper.SearchFile(14180)] + QueueHelper.ToggleAssistant(14184)), (byte)(QueueHelper.ToggleAssistant(14192) * array[QueueHelper.SearchFile(14200)] + QueueHelper.ToggleAssistant(14204)));
				}
				return conditionContext;
			}
			set
			{
				JoinEmulator[AspectSettings.nameDisposed] = (value == null) ? null : new PdfArray(value.UncheckTextFile);
			}
		}

		/// <summary>
		/// Number clamped on write. Values below a looked-up threshold are replaced by another
		/// looked-up value before being stored, so the entry is always a PdfNumber.
		/// </summary>
		public double AllocateNode
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14212);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.lastUserData] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				if (value < QueueHelper.ToggleAssistant(14220))
				{
					value = QueueHelper.ToggleAssistant(14228);
				}
				JoinEmulator[AspectSettings.lastUserData] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Enum-as-string property for a SelectionCollection under queryDisposed, using the
		/// BuildFile scheme.
		/// </summary>
		public SelectionCollection EnableWindow
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<SelectionCollection>(JoinEmulator.BuildEmulator(AspectSettings.queryDisposed, ""), (SelectionCollection)QueueHelper.SearchFile(14236));
			}
			set
			{
				JoinEmulator[AspectSettings.queryDisposed] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Enum-as-string property for a FileEventArgs under currentValues, using the BuildFile
		/// scheme.
		/// </summary>
		public FileEventArgs SearchLine
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<FileEventArgs>(JoinEmulator.BuildEmulator(AspectSettings.currentValues, ""), (FileEventArgs)QueueHelper.SearchFile(14240));
			}
			set
			{
				JoinEmulator[AspectSettings.currentValues] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Enum-as-string property for a StoreLoader under pathDisposed, using the BuildFile
		/// scheme.
		/// </summary>
		public StoreLoader SelectResource
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<StoreLoader>(JoinEmulator.BuildEmulator(AspectSettings.pathDisposed, ""), (StoreLoader)QueueHelper.SearchFile(14244));
			}
			set
			{
				JoinEmulator[AspectSettings.pathDisposed] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		/// <summary>
		/// Integer over a PdfNumber entry. Values below the threshold are stored as token 25759
		/// instead, as FormatTextFile does.
		/// </summary>
		public int GenerateRegistry
		{
			get
			{
				int result = QueueHelper.SearchFile(14248);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.rootPath] as PdfNumber;
				if (imageLoader != null)
				{
					// The cast truncates toward zero, so a stored 2.9 reads as 2 and -2.9 reads as
					// -2.
					result = (int)imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				if (!(value < QueueHelper.SearchFile(14252)))
				{
					JoinEmulator[AspectSettings.rootPath] = new PdfNumber(value);
				}
				else
				{
					JoinEmulator[AspectSettings.rootPath] = new GroupEditor(LineManager.ExtractControl(25759));
				}
			}
		}

		public int DisconnectBitmap
		{
			get
			{
				int result = QueueHelper.SearchFile(14256);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.messageLength] as PdfNumber;
				if (imageLoader != null)
				{
					result = (int)imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				// Below the threshold the entry is set to null rather than to a token, and the
				// getter then returns its default.
				JoinEmulator[AspectSettings.messageLength] = (value < QueueHelper.SearchFile(14260)) ? null : new PdfNumber(value);
			}
		}

		/// <summary>
		/// Plain numeric property under versionDisposed; the pattern is the same as
		/// IncreaseXmlFile.
		/// </summary>
		public double CheckDialog
		{
			get
			{
				double result = QueueHelper.ToggleAssistant(14264);
				PdfNumber imageLoader = JoinEmulator[AspectSettings.versionDisposed] as PdfNumber;
				if (imageLoader != null)
				{
					result = imageLoader.EditPage;
				}
				return result;
			}
			set
			{
				JoinEmulator[AspectSettings.versionDisposed] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// Accepts either a single PdfNumber or a PdfArray under firstReason and always hands back
		/// a double array, or null when the entry is neither.
		/// </summary>
		public double[] ExitDevice
		{
			get
			{
				double[] result = null;
				PdfNumber imageLoader = JoinEmulator[AspectSettings.firstReason] as PdfNumber;
				if (imageLoader != null)
				{
					// A single number is wrapped in a new array whose size and slot come from
					// lookups, so callers see one shape whatever form was stored.
					double[] obj = new double[QueueHelper.SearchFile(14272)];
					obj[QueueHelper.SearchFile(14276)] = imageLoader.EditPage;
					result = obj;
				}
				else
				{
					PdfArray referenceType = JoinEmulator[AspectSettings.firstReason] as PdfArray;
					if (referenceType != null)
					{
						result = referenceType.IncreaseDomain();
					}
				}
				return result;
			}
			set
			{
				// null, and arrays whose length equals the looked-up count, assign null to the
				// entry; the getter then returns null.
				if (value == null || value.Length == QueueHelper.SearchFile(14280))
				{
					JoinEmulator[AspectSettings.firstReason] = null;
					return;
				}
				// An array of this looked-up length is stored as a lone PdfNumber. The getter's
				// first branch turns that back into an array.
				if (value.Length == QueueHelper.SearchFile(14288))
				{
					JoinEmulator[AspectSettings.firstReason] = new PdfNumber(value[QueueHelper.SearchFile(14292)]);
					return;
				}
				// Any other length is stored whole as a PdfArray.
				JoinEmulator[AspectSettings.firstReason] = new PdfArray(value);
			}
		}
	}
	/// <summary>
	/// A second MenuInvoker subclass with a different userDataList entry and three properties: an
	/// enum, a flag and an optional string.
	/// </summary>
	public class ConditionQueue : MenuInvoker
	{
		public ConditionQueue()
		{
			JoinEmulator[AspectSettings.userDataList] = AspectSettings.userDataCount;
		}

		/// <summary>
		/// Enum-as-string property for a ListNumberingKind under windowMap, using the same
		/// prefix-and-name scheme as DiskLoader.BuildFile.
		/// </summary>
		public ListNumberingKind DeleteEditor
		{
			get
			{
				return ToolboxSettings.ToggleBitmap<ListNumberingKind>(JoinEmulator.BuildEmulator(AspectSettings.windowMap, ""), (ListNumberingKind)QueueHelper.SearchFile(14296));
			}
			set
			{
				JoinEmulator[AspectSettings.windowMap] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		public bool CopyProcess
		{
			get
			{
				// The default flag is true exactly when the looked-up integer is non-zero.
				return JoinEmulator.SelectFile(AspectSettings.cancelAvailable, QueueHelper.SearchFile(14300) != 0);
			}
			set
			{
				JoinEmulator[AspectSettings.cancelAvailable] = new PdfBoolean(value);
			}
		}

		public string DisableAddin
		{
			get
			{
				// Passes null as the default, so a missing entry reads as null here, unlike
				// UncheckDevice, which reads as "".
				return JoinEmulator.BuildEmulator(AspectSettings.categoryCount, (string)null);
			}
			set
			{
				// Non-null strings are wrapped in a SolutionService; null assigns null to the
				// entry.
				JoinEmulator[AspectSettings.categoryCount] = (value != null) ? new SolutionService(value) : null;
			}
		}
	}
	/// <summary>
	/// A third MenuInvoker subclass holding a string and two enums stored as looked-up strings.
	/// </summary>
	public class SelectionInfo : MenuInvoker
	{
		public SelectionInfo()
		{
			JoinEmulator[AspectSettings.userDataList] = AspectSettings.lockAvailable;
		}

		public string UncheckDevice
		{
			get
			{
				return JoinEmulator.BuildEmulator(AspectSettings.nameAvailable, "");
			}
			set
			{
				// Reading back a null assignment gives "", not null, because the getter's default
				// is "".
				JoinEmulator[AspectSettings.nameAvailable] = (value == null) ? null : new SolutionService(value);
			}
		}

		/// <summary>
		/// Maps NodeOptions members to five looked-up strings (25788 to 25816). The getter checks
		/// them in the same order the setter assigns them.
		/// </summary>
		public NodeOptions ToggleMenu
		{
			get
			{
				NodeOptions result = (NodeOptions)QueueHelper.SearchFile(14304);
				string text = JoinEmulator.BuildEmulator(AspectSettings.firstValues, "");
				if (text == LineManager.ExtractControl(25788))
				{
					result = (NodeOptions)QueueHelper.SearchFile(14308);
				}
				else if (text == LineManager.ExtractControl(25795))
				{
					result = (NodeOptions)QueueHelper.SearchFile(14312);
				}
				else if (text == LineManager.ExtractControl(25802))
				{
					result = (NodeOptions)QueueHelper.SearchFile(14316);
				}
				else if (text == LineManager.ExtractControl(25809))
				{
					result = (NodeOptions)QueueHelper.SearchFile(14320);
				}
				else if (text == LineManager.ExtractControl(25816))
				{
					result = (NodeOptions)QueueHelper.SearchFile(14324);
				}
				return result;
			}
			set
			{
				string text = null;
				NodeOptions nodeOptions = value;
				// Shifts the enum's integer value by a looked-up offset so that five consecutive
				// members land on cases 0 to 4. Any value outside that range leaves text null.
				switch ((int)nodeOptions - QueueHelper.SearchFile(14328))
				{
					case 0:
						text = LineManager.ExtractControl(25788);
						break;
					case 1:
						text = LineManager.ExtractControl(25795);
						break;
					case 2:
						text = LineManager.ExtractControl(25802);
						break;
					case 3:
						text = LineManager.ExtractControl(25809);
						break;
					case 4:
						text = LineManager.ExtractControl(25816);
						break;
				}
				// Only an unmatched member clears the entry; matched members always store a
				// GroupEditor.
				JoinEmulator[AspectSettings.firstValues] = (text != null) ? new GroupEditor(text) : null;
			}
		}

		/// <summary>
		/// Maps SolutionEditor members to three looked-up strings; a missing or unrecognised entry
		/// gives the default from lookup 14332.
		/// </summary>
		public SolutionEditor LoadConnection
		{
			get
			{
				SolutionEditor result = (SolutionEditor)QueueHelper.SearchFile(14332);
				string text = JoinEmulator.BuildEmulator(AspectSettings.nodeInitialized, "");
				if (text == LineManager.ExtractControl(25823))
				{
					result = (SolutionEditor)QueueHelper.SearchFile(14336);
				}
				else if (text == LineManager.ExtractControl(25832))
				{
					result = (SolutionEditor)QueueHelper.SearchFile(14340);
				}
				else if (text == LineManager.ExtractControl(25839))
				{
					result = (SolutionEditor)QueueHelper.SearchFile(14344);
				}
				return result;
			}
			set
			{
				// Lowercases the member name with the current culture, so the result can vary with
				// the thread's culture.
				JoinEmulator[AspectSettings.nodeInitialized] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString().ToLower());
			}
		}
	}
	/// <summary>
	/// Constants named after standard tagged-PDF structure types, from grouping elements such as
	/// Document and Sect to block, inline, list, table and ruby types, ending with Artifact.
	/// </summary>
	public class ToolboxTree
	{
		/// <summary>
		/// Each constant is a compile-time string, so a changed value takes effect in other
		/// assemblies only after they are rebuilt.
		/// </summary>
		public const string keywordsID = "Document";

		public const string windowAvailable = "DocumentFragment";

		public const string firstCategory = "Part";

		public const string lastHandler = "Art";

		public const string previousLock = "Sect";

		public const string uriSet = "BlockQuote";

		public const string urlCollection = "Quote";

		public const string urlLength = "TOC";

		public const string firstPropStore = "TOCI";

		public const string linePosition = "Reference";

		public const string managerCache = "Index";

		public const string activeWrapper = "NonStruct";

		public const string nextUrl = "Div";

		public const string activePropStore = "Aside";

		public const string rootVariable = "P";

		public const string versionMap = "H1";

		public const string pathCollection = "H2";

		public const string reasonList = "H3";

		public const string logCount = "H4";

		public const string nodeInitialized = "H5";

		public const string firstValues = "H6";

		public const string categoryCount = "H";

		public const string cancelAvailable = "Title";

		public const string windowMap = "FENote";

		public const string rootReason = "Sub";

		public const string wrapperInitialized = "Lbl";

		public const string lineID = "Em";

		public const string keywordsList = "Strong";

		public const string captionPosition = "Span";

		public const string propStoreInitialized = "Note";

		public const string dataMap = "Code";

		public const string activeLog = "Link";

		public const string handlerEnabled = "Annot";

		public const string address = "Form";

		public const string captionCache = "Ruby";

		public const string nodeHeader = "RB";

		public const string lineCache = "RT";

		public const string nextCancel = "RP";

		public const string colorHeader = "Warichu";

		public const string idLength = "WT";

		public const string dataInitialized = "WP";

		public const string childLog = "L";

		public const string keywordsDisposed = "LI";

		public const string containerToken = "LBody";

		public const string lastOptions = "Table";

		public const string queryDisposed = "TR";

		public const string nameDisposed = "TH";

		public const string lastUserData = "TD";

		public const string messageLength = "THead";

		public const string firstReason = "TBody";

		public const string versionDisposed = "TFoot";

		public const string rootPath = "Caption";

		public const string currentValues = "Figure";

		public const string pathDisposed = "Formula";

		public const string propStoreCache = "Artifact";
	}
}
