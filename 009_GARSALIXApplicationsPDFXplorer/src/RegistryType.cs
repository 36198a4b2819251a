/*
 * Wraps the base dictionary firstCategory as a sized drawing surface, with a DirectoryStream that
 * writes into its buffer. The width and height constructor builds a fresh dictionary and writes
 * initial output through ClientHelper.ExitProject. The ViewEditor constructor wraps an existing
 * dictionary and rebuilds its Activator. The QueueService constructor copies the source's size and
 * renders it through SaveComponent, choosing the arguments by the source's DisableOutline value,
 * which it overrides during the call. The ToggleXmlFile, LoadGroup, InsertPath and ConnectMethod
 * setters keep the backing field and the matching dictionary entry in step, clearing the entry on
 * null. DisableAddin looks up a named entry under captionHeader and handlerCollection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Drawing.Printing;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <exclude/>
	public class RegistryType : FileManager
	{ 
		/// <summary>
		/// Bound to this instance, with OpenNetwork pointing at the same ViewEditor; drawing calls
		/// write into its UnregisterActivator buffer.
		/// </summary>
		private DirectoryStream categoryCount; 
		private TextFileOptions cancelAvailable;
		private SelectionProvider windowMap;
		private Activator rootReason;
		/// <summary>
		/// Plain holder; unlike the other fields, setting it writes no dictionary entry.
		/// </summary>
		private ConnectionContext wrapperInitialized;
		
		/// <summary>
		/// Constructs a new printOut with the given size.
		/// </summary>
		/// <param name="keywordsID">Width of the output.</param>
		/// <param name="windowAvailable">Height of the output.</param>
		public RegistryType( double keywordsID, double windowAvailable) : base(new ViewEditor())
		{
			firstCategory[AspectSettings.dataCount] = AspectSettings.lineInstance;
			firstCategory[AspectSettings.logDisposed] = AspectSettings.rootNames;

			double[] numberArray = new double[QueueHelper.SearchFile(1429386)];
			numberArray[QueueHelper.SearchFile(1429390)] = keywordsID;
			numberArray[QueueHelper.SearchFile(1429394)] = windowAvailable;
			PdfArray referenceType = new PdfArray(numberArray);
			firstCategory[AspectSettings.sessionHandle] = referenceType;

			PdfArray referenceType2 = new PdfArray();
			// The four names are added in this fixed order, and the QueueService constructor
			// repeats the same list.
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348096)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(16968)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348105)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348120)));

			PdfDictionary connectionList = new PdfDictionary();
			connectionList[AspectSettings.versionList] = referenceType2;
			firstCategory[AspectSettings.captionHeader] = connectionList;

			// The DirectoryStream is created only after the dictionary is filled. It receives the
			// same ViewEditor and a fresh buffer, and ClientHelper.ExitProject then writes into
			// that buffer using width and height.
			this.categoryCount = new DirectoryStream(this);
			categoryCount.OpenNetwork = firstCategory as ViewEditor;
			categoryCount.OpenNetwork.UnregisterActivator = new BitmapEventArgs();
			ClientHelper.ExitProject(categoryCount.OpenNetwork.UnregisterActivator,
				QueueHelper.ToggleAssistant(1429398), QueueHelper.ToggleAssistant(1429406), keywordsID, windowAvailable, QueueHelper.SearchFile(1429414));
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RegistryType(ViewEditor keywordsID) : base(keywordsID)
		{
			// This wrapping path creates no size array or buffer and keeps the existing data.
			// rootReason is rebuilt only when nextSyncObject holds a dictionary and stays null
			// otherwise.
			firstCategory[AspectSettings.logDisposed] = AspectSettings.rootNames;

			this.categoryCount = new DirectoryStream(this);
			categoryCount.OpenNetwork = firstCategory as ViewEditor;

			PdfDictionary connectionList = firstCategory[AspectSettings.nextSyncObject] as PdfDictionary;
			if (connectionList != null)
			{
				rootReason = Activator.RebuildToolbar(connectionList);
			}
		}
        
		internal RegistryType(QueueService keywordsID) : base(new ViewEditor())
		{
			firstCategory[AspectSettings.dataCount] = AspectSettings.lineInstance;
			firstCategory[AspectSettings.logDisposed] = AspectSettings.rootNames;

			// Width and height come from the source's SortEmulator and PublishReference and drive
			// both the size array and every SaveComponent call below.
			double width = keywordsID.SortEmulator;
			double height = keywordsID.PublishReference;
			double[] numberArray = new double[QueueHelper.SearchFile(1429418)];
			numberArray[QueueHelper.SearchFile(1429422)] = width;
			numberArray[QueueHelper.SearchFile(1429426)] = height;

			PdfArray referenceType = new PdfArray(numberArray);
			firstCategory[AspectSettings.sessionHandle] = referenceType;
			
			PdfArray referenceType2 = new PdfArray();
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348096)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(16968)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348105)));
			referenceType2.CheckDeployment(new GroupEditor(LineManager.ExtractControl(348120)));

			PdfDictionary connectionList = new PdfDictionary();
			connectionList[AspectSettings.versionList] = referenceType2;
			firstCategory[AspectSettings.captionHeader] = connectionList;

			this.categoryCount = new DirectoryStream(this);
			categoryCount.OpenNetwork = firstCategory as ViewEditor;
			categoryCount.OpenNetwork.UnregisterActivator = new BitmapEventArgs();
			ClientHelper.ExitProject(categoryCount.OpenNetwork.UnregisterActivator,
				QueueHelper.ToggleAssistant(1429430), QueueHelper.ToggleAssistant(1429438), width, height, QueueHelper.SearchFile(1429446));

			// The source's orientation is saved and replaced with a looked-up value while
			// SaveComponent runs. It is restored afterwards, so after a normal return the caller
			// sees its original value.
			OrientationKind aspectEditor = keywordsID.DisableOutline;
			keywordsID.DisableOutline = (OrientationKind)QueueHelper.SearchFile(1429450);
			// The key is the orientation minus a looked-up offset. Cases 0 to 7 pass width and
			// height in different positions; for example, cases 5 and 7 pass height before width
			// in the later size pair. Any other key uses the default branch, which has the same
			// shape as case 0.
			switch ((int)aspectEditor - QueueHelper.SearchFile(1429454))
			{
				case 0:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429458), QueueHelper.ToggleAssistant(1429466), width, height);
					break;
				case 1:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429474), QueueHelper.ToggleAssistant(1429482), width, height, QueueHelper.ToggleAssistant(1429490), (PaneScope)QueueHelper.SearchFile(1429498));
					break;
				case 2:
					categoryCount.SaveComponent(keywordsID, width, height, width, height, QueueHelper.ToggleAssistant(1429502));
					break;
				case 3:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429510), QueueHelper.ToggleAssistant(1429518), width, height, QueueHelper.ToggleAssistant(1429526), (PaneScope)QueueHelper.SearchFile(1429534));
					break;
				case 4:
					categoryCount.SaveComponent(keywordsID, width, QueueHelper.ToggleAssistant(1429538), width, height, QueueHelper.ToggleAssistant(1429546), (PaneScope)QueueHelper.SearchFile(1429554));
					break;
				case 5:
					categoryCount.SaveComponent(keywordsID, width, QueueHelper.ToggleAssistant(1429558), height, width, QueueHelper.ToggleAssistant(1429566));
					break;
				case 6:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429574), height, width, height, QueueHelper.ToggleAssistant(1429582), (PaneScope)QueueHelper.SearchFile(1429590));
					break;
				case 7:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429594), height, height, width, QueueHelper.ToggleAssistant(1429602));
					break;
				default:
					categoryCount.SaveComponent(keywordsID, QueueHelper.ToggleAssistant(1429610), QueueHelper.ToggleAssistant(1429618), width, height);
					break;
			}
			keywordsID.DisableOutline = aspectEditor;
		}

		internal override void DeleteEditor()
		{
			// The first call takes LoadConnection as its last argument, so its output depends on
			// the current height, which FormAttribute overrides. The second call uses only
			// looked-up values.
			ClientHelper.DisableOutline(categoryCount.OpenNetwork.UnregisterActivator,
				QueueHelper.ToggleAssistant(1429214),
				QueueHelper.ToggleAssistant(1429222),
				QueueHelper.ToggleAssistant(1429230),
				QueueHelper.ToggleAssistant(1429238),
				QueueHelper.ToggleAssistant(1429246),
				LoadConnection);

			ClientHelper.DisableOutline(categoryCount.OpenNetwork.UnregisterActivator,
				QueueHelper.ToggleAssistant(1429254),
				QueueHelper.ToggleAssistant(1429262),
				QueueHelper.ToggleAssistant(1429270),
				QueueHelper.ToggleAssistant(1429278),
				QueueHelper.ToggleAssistant(1429286),
				QueueHelper.ToggleAssistant(1429294));
		}

		/// <exclude/>
		internal override void CopyProcess()
		{
			// Reads four positions from sessionHandle and passes them to ClientHelper.ExitProject,
			// the same call the sizing constructors make.
			PdfArray referenceType = firstCategory[AspectSettings.sessionHandle] as PdfArray;
			double first = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429302));
			double second = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429306));
			double third = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429310));
			double fourth = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429314));

			ClientHelper.ExitProject(this.categoryCount.OpenNetwork.UnregisterActivator, first, second, third, fourth, QueueHelper.SearchFile(1429318));
		}

		/// <exclude/>
		internal override DiskOptions DisableAddin(string keywordsID)
		{
			// menu stays null unless a key equal to the argument maps to a ReferenceManager whose
			// dataCount string matches the looked-up type. Only then is it wrapped in a
			// StubInvoker with a fixed DeleteDomain.
			StubInvoker menu = null;
			PdfDictionary connectionList3 = this.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
			if (connectionList3 != null)
			{
				PdfDictionary connectionList4 = connectionList3[AspectSettings.handlerCollection] as PdfDictionary;
				if (connectionList4 != null)
				{
					string[] keys = connectionList4.HideNode;
					for (int i = QueueHelper.SearchFile(1429322); i < keys.Length; i += QueueHelper.SearchFile(1429330))
					{
						string key = keys[i];
						if (key == keywordsID)
						{
							ReferenceManager member = connectionList4[key] as ReferenceManager;
							if (member != null)
							{
								string type = member.BuildEmulator(AspectSettings.dataCount, "");
								if (type == LineManager.ExtractControl(14343))
								{
									menu = new StubInvoker((PdfDictionary) member);
									menu.DeleteDomain = (ControlService)QueueHelper.SearchFile(1429326);
								}
							}
						}
					}
				}
			}
			return menu;
		}

		public PdfDictionary HideNode
		{
			get
			{
				return firstCategory;
			}
		}

		public virtual double ToggleMenu
		{
			get
			{
				// Width is the difference of two positions of the size array; for example, x1 10
				// and x2 110 give 100.
				PdfArray size = firstCategory[AspectSettings.sessionHandle] as PdfArray;
				double x1 = size.OrderTreeNode(QueueHelper.SearchFile(1429334));
				double x2 = size.OrderTreeNode(QueueHelper.SearchFile(1429338));
				return x2 - x1;
			}
		}

		public virtual double LoadConnection
		{
			get
			{
				// Height is computed the same way from two other positions; for example, y1 20 and
				// y2 220 give 200.
				PdfArray size = firstCategory[AspectSettings.sessionHandle] as PdfArray;
				double y1 = size.OrderTreeNode(QueueHelper.SearchFile(1429342));
				double y2 = size.OrderTreeNode(QueueHelper.SearchFile(1429346));
				return y2 - y1;
			}
		}

		public DirectoryStream InsertActivity
		{
			get
			{
				return this.categoryCount;
			}
		}

		public TextFileOptions ToggleXmlFile
		{
			get
			{
				return this.cancelAvailable;
			}
			set
			{
				this.cancelAvailable = value;
				if (this.cancelAvailable != null)
				{
					// The wrapped object's ResolvePane is stored under activeOutput, and null
					// clears the entry.
					this.firstCategory[AspectSettings.activeOutput] = this.cancelAvailable.ResolvePane;
				}
				else
				{
					this.firstCategory[AspectSettings.activeOutput] = null;
				}
			}
		}

		public SelectionProvider LoadGroup
		{
			get
			{
				return this.windowMap;
			}
			set
			{
				this.windowMap = value;
				if (this.windowMap != null)
				{
					// The wrapped object's ExtractControl is stored under currentPropStore, and
					// null clears the entry.
					this.firstCategory[AspectSettings.currentPropStore] = this.windowMap.ExtractControl;
				}
				else
				{
					this.firstCategory[AspectSettings.currentPropStore] = null;
				}
			}
		}

		public Activator InsertPath
		{
			get
			{
				return this.rootReason;
			}
			set
			{
				this.rootReason = value;
				if (this.rootReason != null)
				{
					// Stores the Activator's dictionary under nextSyncObject, the same entry that
					// the ViewEditor constructor reads back through RebuildToolbar.
					this.firstCategory[AspectSettings.nextSyncObject] = this.rootReason.SearchFile;
				}
				else
				{
					this.firstCategory[AspectSettings.nextSyncObject] = null;
				}
			}
		}

		public AffineTransform ConnectMethod
		{
			get
			{
				AffineTransform result = null;
				PdfArray referenceType = this.firstCategory[AspectSettings.lineList] as PdfArray;
				// A null array yields a looked-up flag; otherwise the array length is compared
				// with a looked-up count. When the test fails, the getter returns null.
				if ((referenceType == null ? QueueHelper.SearchFile(1429354) : (referenceType.JoinTextFile == QueueHelper.SearchFile(1429350) ? 1 : 0)) != 0)
				{
					result = new AffineTransform(referenceType.IncreaseDomain());
				}
				return result;
			}
			set
			{
				if (value != null)
				{
					// A, B, C, D, E and F go into six looked-up slots of a new array under
					// lineList, and null removes the entry.
					double[] numberArray = new double[QueueHelper.SearchFile(1429358)];
					numberArray[QueueHelper.SearchFile(1429362)] = value.A;
					numberArray[QueueHelper.SearchFile(1429366)] = value.B;
					numberArray[QueueHelper.SearchFile(1429370)] = value.C;
					numberArray[QueueHelper.SearchFile(1429374)] = value.D;
					numberArray[QueueHelper.SearchFile(1429378)] = value.E;
					numberArray[QueueHelper.SearchFile(1429382)] = value.F;
					firstCategory[AspectSettings.lineList] = new PdfArray(numberArray);
				}
				else
				{
					firstCategory[AspectSettings.lineList] = null;
				}
			}
		}

		public ConnectionContext DeleteProject
		{
			get
			{
				return this.wrapperInitialized;
			}
			set
			{
				this.wrapperInitialized = value;
			}
		}

	}
}
