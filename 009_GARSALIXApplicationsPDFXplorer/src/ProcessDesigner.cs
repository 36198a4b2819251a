/*
 * Builds and edits a PdfDictionary, GenerateRegistry, and a set of boolean options packed as bits
 * in the integer ExitDevice. The public constructor fills the registry with fixed entries, while
 * the internal one adopts an existing dictionary. Several option setters also change linked
 * options through their own setters, so assignments cascade and their order matters. BuildDevice
 * and IncreaseForm copy values in from ViewAttribute and ConfigConverter objects, briefly
 * overriding AttachProcess while they set GenerateView and ClearDomain.
 */
using System.Windows.Forms;

using GARSALIX.Applications.PDFXplorer;
namespace GARSALIX.Applications.PDFXplorer
{
	public class ProcessDesigner : AssemblyInvoker
	{
		/// <summary>
		/// Only this constructor calls SaveSymbol and builds the registry from scratch. The entries
		/// are written before DisconnectBitmap is computed from the registry near the end.
		/// </summary>
		public ProcessDesigner(string databaseStructure) : base(databaseStructure)
		{
			SaveSymbol(databaseStructure);
            ToggleMenu = (WindowSet)QueueHelper.SearchFile(23389);

			this.GenerateRegistry[AspectSettings.logEnabled] = AspectSettings.messageMap;
			this.GenerateRegistry[AspectSettings.dataCount] = AspectSettings.parentColor;
			this.GenerateRegistry[AspectSettings.logDisposed] = AspectSettings.wrapper;
			// A numeric array whose size comes from a lookup. Two of its slots are filled, and any
			// other slots keep the default 0.0.
			double[] versionRange = new double[QueueHelper.SearchFile(23393)];
			versionRange[QueueHelper.SearchFile(23397)] = QueueHelper.ToggleAssistant(23401);
			versionRange[QueueHelper.SearchFile(23409)] = QueueHelper.ToggleAssistant(23413);
			this.GenerateRegistry[AspectSettings.versionInitialized] = new PdfArray(versionRange);
			this.GenerateRegistry[AspectSettings.previousVersion] = new PdfNumber(QueueHelper.ToggleAssistant(23421));
			this.GenerateRegistry[AspectSettings.currentFilter] = new SolutionService(databaseStructure);

			// A nested dictionary stored under idCollection, in which the managerHeader key maps
			// to the managerHeader value itself.
			PdfDictionary permissions = new PdfDictionary();
			permissions[AspectSettings.managerHeader] = AspectSettings.managerHeader;
			permissions[AspectSettings.firstSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(23429));
			this.GenerateRegistry[AspectSettings.idCollection] = permissions;

            // Goes through the QuoteCondition setter, so it changes bits in ExitDevice.
            QuoteCondition = QueueHelper.SearchFile(23437) != 0;
			AttachProcess = QueueHelper.SearchFile(23441) != 0;
			DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);

			JoinTextFile(QueueHelper.SearchFile(23445) != 0);
			// The UncheckDevice slots at the looked-up indices receive a FileDesigner and a
			// three-byte ConditionContext.
			UncheckDevice[ QueueHelper.SearchFile(23449)].SearchMemory = new FileDesigner((IconSite)QueueHelper.SearchFile(23453), QueueHelper.ToggleAssistant(23457));
			UncheckDevice[ QueueHelper.SearchFile(23465)].CloseDisk = new ConditionContext((byte)QueueHelper.SearchFile(23469), (byte)QueueHelper.SearchFile(23473), (byte)QueueHelper.SearchFile(23477));
		}

		/// <summary>
		/// Wraps a dictionary supplied by the caller instead of building one, and does not call
		/// SaveSymbol. With restoreSettings, urlLength takes the constructor argument and
		/// DisconnectBitmap is rebuilt from props, with the keywordsSet entry copied into it under
		/// userDataInitialized.
		/// </summary>
		internal ProcessDesigner(string databaseStructure, PdfDictionary props, bool restoreSettings, bool applyImmediately)
			: base(databaseStructure)
		{
            ToggleMenu = (WindowSet)QueueHelper.SearchFile(23481);
			this.GenerateRegistry = props;
			if (restoreSettings)
			{
				urlLength = databaseStructure;
				DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
				DisconnectBitmap[AspectSettings.userDataInitialized] = props[AspectSettings.keywordsSet];
			}
			JoinTextFile(applyImmediately);
		}
		#region Public Properties
		/// <summary>
		/// Reads a registry entry by a looked-up key, with null as the default. The setter does not
		/// write directly but goes through PublishReference, which may skip the write.
		/// </summary>
		public string ClearDomain
		{
			get
			{
				return GenerateRegistry.BuildEmulator(LineManager.ExtractControl(24807), null);
			}
			set
			{
				PublishReference(value);

			}
		}

		/// <summary>
		/// Setting true ORs a mask into ExitDevice, and setting false applies an AND mask.
		/// </summary>
		public bool PublishSolution
		{
			get
			{
                return (ExitDevice & QueueHelper.SearchFile(23013)) == QueueHelper.SearchFile(23017);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags |= QueueHelper.SearchFile(23021);
				}
				else
				{
                    flags &= QueueHelper.SearchFile(23025);
				}
                ExitDevice = flags;
				// Tests the stored result rather than value, so HideNode and DeleteIcon change
				// only when the bit reads as set. Each of them is toggled only if it differs from
				// its looked-up target.
				if (PublishSolution)
				{
                    if (HideNode != (QueueHelper.SearchFile(23029) != 0)) HideNode = !HideNode;
                    if (DeleteIcon != (QueueHelper.SearchFile(23033) != 0)) DeleteIcon = !DeleteIcon;
				}
			}
		}

		/// <summary>
		/// Unlike PublishSolution, true applies the AND mask and false the OR mask. The getter adds
		/// a second comparison against a looked-up value.
		/// </summary>
		public bool QuoteCondition
		{
			get
			{
                return ((ExitDevice & QueueHelper.SearchFile(23037)) == QueueHelper.SearchFile(23041) ? 1 : 0) == QueueHelper.SearchFile(23045);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags &= QueueHelper.SearchFile(23049);
				}
				else
				{
                    flags |= QueueHelper.SearchFile(23053);
				}
                ExitDevice = flags;
			}
		}

		/// <summary>
		/// Uses the same AND-on-true, OR-on-false pattern as QuoteCondition, with its own masks,
		/// and changes no linked flags.
		/// </summary>
		public bool PublishImage
		{
			get
			{
                return ((ExitDevice & QueueHelper.SearchFile(23057)) == QueueHelper.SearchFile(23061) ? 1 : 0) == QueueHelper.SearchFile(23065);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags &= QueueHelper.SearchFile(23069);
				}
				else
				{
                    flags |= QueueHelper.SearchFile(23073);
				}
                ExitDevice = flags;
			}
		}

		public bool HideNode
		{
			get
			{
                return (ExitDevice & QueueHelper.SearchFile(23077)) == QueueHelper.SearchFile(23081);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags |= QueueHelper.SearchFile(23085);
				}
				else
				{
                    flags &= QueueHelper.SearchFile(23089);
				}
                ExitDevice = flags;
				// Setting linked flags calls their setters, which can set this one again; the
				// chain ends because a linked flag is only set when it differs.
				if (HideNode)
				{
                    if (PublishSolution != (QueueHelper.SearchFile(23093) != 0)) PublishSolution = !PublishSolution;
                    if (DeleteIcon != (QueueHelper.SearchFile(23097) != 0)) DeleteIcon = !DeleteIcon;
				}
			}
		}

		public bool DeleteIcon
		{
			get
			{
                return (ExitDevice & QueueHelper.SearchFile(23101)) == QueueHelper.SearchFile(23105);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags |= QueueHelper.SearchFile(23109);
				}
				else
				{
                    flags &= QueueHelper.SearchFile(23113);
				}
                ExitDevice = flags;
				// Unlike the PublishSolution and HideNode setters, this one tests the incoming
				// value instead of re-reading the flag.
				if (value)
				{
                    if (PublishSolution != (QueueHelper.SearchFile(23117) != 0)) PublishSolution = !PublishSolution;
                    if (HideNode != (QueueHelper.SearchFile(23121) != 0)) HideNode = !HideNode;
				}
			}
		}

		public bool FormatRegistry
		{
			get
			{
                return (ExitDevice & QueueHelper.SearchFile(23125)) == QueueHelper.SearchFile(23129);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags |= QueueHelper.SearchFile(23133);
				}
				else
				{
                    flags &= QueueHelper.SearchFile(23137);
				}
                ExitDevice = flags;
				// Each assignment runs that property's setter, so PublishSolution and HideNode can
				// in turn change their linked flags, and later assignments overwrite earlier
				// cascades.
				if (FormatRegistry)
				{
                    PublishImage = QueueHelper.SearchFile(23141) != 0;
                    QuoteCondition = QueueHelper.SearchFile(23145) != 0;
                    HideNode = QueueHelper.SearchFile(23149) != 0;
                    PublishSolution = QueueHelper.SearchFile(23153) != 0;
				}
			}
		}

		/// <summary>
		/// A plain bit flag with no linked options.
		/// </summary>
		internal bool CheckServer
		{
			get
			{
                return (ExitDevice & QueueHelper.SearchFile(23157)) == QueueHelper.SearchFile(23161);
			}
			set
			{
                int flags = ExitDevice;
				if (value)
				{
                    flags |= QueueHelper.SearchFile(23165);
				}
				else
				{
                    flags &= QueueHelper.SearchFile(23169);
				}
                ExitDevice = flags;
			}
		}

		public int ClearFile
		{
			get
			{
                return GenerateRegistry.ToggleMemory(LineManager.ExtractControl(32354),  QueueHelper.SearchFile(23173));
			}
			set
			{
				// Compares the current value with the new one and writes previousUserData only
				// when the comparison yields the looked-up result.
				if ((ClearFile == value ? 1 : 0) == QueueHelper.SearchFile(23177))
				{
                    this.GenerateRegistry[AspectSettings.previousUserData] = new PdfNumber(value);
				}
			}
		}

		/// <summary>
		/// databaseStructure is typed object, so == here compares references, not string contents.
		/// When the check passes, the registry entry is replaced with a SolutionService of the
		/// value's text, or set to null. FormatRegistry is then called with a looked-up flag on
		/// every UncheckDevice entry.
		/// </summary>
		protected override void PublishReference(object databaseStructure)
		{
			if ((databaseStructure == GenerateView ? 1 : 0) == QueueHelper.SearchFile(23181))
			{
				if (databaseStructure != null)
				{
                    this.GenerateRegistry[AspectSettings.propStoreCollection] = new SolutionService(databaseStructure.ToString());
				}
				else
				{
                    this.GenerateRegistry[AspectSettings.propStoreCollection] = null;
				}
                for (int i =  QueueHelper.SearchFile(23185); i < this.UncheckDevice.Count; i +=  QueueHelper.SearchFile(23193))
				{
                    this.UncheckDevice[i].FormatRegistry( QueueHelper.SearchFile(23189) != 0);
				}
			}
		}
		#endregion
		#region Internal Members
		internal override void BuildDevice(ViewAttribute settings)
		{
            // AttachProcess is saved, overridden for the two assignments below and restored before
            // the base call.
            bool lastAttachProcess = this.AttachProcess;
            AttachProcess =  QueueHelper.SearchFile(23197) != 0;
			// GenerateView is set first, so the PublishReference call made by the ClearDomain
			// setter compares against the new value.
			this.GenerateView = settings.IncreaseXmlFile;
			this.ClearDomain = settings.IncreaseXmlFile;

			AttachProcess = lastAttachProcess;

			base.BuildDevice(settings);
			// The flag source is chosen from settings: ListActivity when the first check passes,
			// otherwise the AttachView and ExitProject blocks. Both of those blocks can run, and
			// the second overwrites the first.
			if ((settings.ListActivity == QueueHelper.RebuildToolbar(23201) ? 1 : 0) == QueueHelper.SearchFile(23209))
			{
				PublishSolution = (settings.ListActivity & QueueHelper.SearchFile(23213)) == QueueHelper.SearchFile(23217);
				HideNode = (settings.ListActivity & QueueHelper.SearchFile(23221)) == QueueHelper.SearchFile(23225);
				PublishImage = ((settings.ListActivity & QueueHelper.SearchFile(23229)) == QueueHelper.SearchFile(23233) ? 1 : 0) == QueueHelper.SearchFile(23237);
				QuoteCondition = ((settings.ListActivity & QueueHelper.SearchFile(23241)) == QueueHelper.SearchFile(23245) ? 1 : 0) == QueueHelper.SearchFile(23249);
				// DeleteIcon is assigned last; when true, its setter can change PublishSolution
				// and HideNode from the values just assigned.
				DeleteIcon = (settings.ListActivity & QueueHelper.SearchFile(23253)) == QueueHelper.SearchFile(23257);
			}
			else
			{
				if ((settings.AttachView == QueueHelper.RebuildToolbar(23261) ? 1 : 0) == QueueHelper.SearchFile(23269))
				{
					PublishSolution = (settings.AttachView & QueueHelper.SearchFile(23273)) == QueueHelper.SearchFile(23277);
					HideNode = (settings.AttachView & QueueHelper.SearchFile(23281)) == QueueHelper.SearchFile(23285);
					PublishImage = ((settings.AttachView & QueueHelper.SearchFile(23289)) == QueueHelper.SearchFile(23293) ? 1 : 0) == QueueHelper.SearchFile(23297);
					QuoteCondition = ((settings.AttachView & QueueHelper.SearchFile(23301)) == QueueHelper.SearchFile(23305) ? 1 : 0) == QueueHelper.SearchFile(23309);
					// Reads AttachView, the same source as its neighbours.
					DeleteIcon = (settings.AttachView & QueueHelper.SearchFile(23313)) == QueueHelper.SearchFile(23317);
				}
				if ((settings.ExitProject == QueueHelper.RebuildToolbar(23321) ? 1 : 0) == QueueHelper.SearchFile(23329))
				{
					PublishSolution = ((settings.ListActivity & QueueHelper.SearchFile(23333)) == QueueHelper.SearchFile(23337) ? 1 : 0) == QueueHelper.SearchFile(23341);
					HideNode = ((settings.ListActivity & QueueHelper.SearchFile(23345)) == QueueHelper.SearchFile(23349) ? 1 : 0) == QueueHelper.SearchFile(23353);
					PublishImage = (settings.ListActivity & QueueHelper.SearchFile(23357)) == QueueHelper.SearchFile(23361);
					QuoteCondition = (settings.ListActivity & QueueHelper.SearchFile(23365)) == QueueHelper.SearchFile(23369);
					DeleteIcon = ((settings.ListActivity & QueueHelper.SearchFile(23373)) == QueueHelper.SearchFile(23377) ? 1 : 0) == QueueHelper.SearchFile(23381);
				}
			}
		}

		/// <summary>
		/// Uses the same AttachProcess save-and-restore as BuildDevice, taking the value from
		/// ToggleAssistant, with no base call and no flag updates.
		/// </summary>
		internal override void IncreaseForm(ConfigConverter settings)
		{
            bool lastAttachProcess = this.AttachProcess;
            AttachProcess =  QueueHelper.SearchFile(23385) != 0;
			this.GenerateView = settings.ToggleAssistant;
			this.ClearDomain = settings.ToggleAssistant;
			AttachProcess = lastAttachProcess;
		}
		#endregion
	}
}
