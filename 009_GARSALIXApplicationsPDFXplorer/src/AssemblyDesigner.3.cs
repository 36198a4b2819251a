/*
 * Static factory properties that each build a fresh, preconfigured AssemblyDesigner. Every getter
 * follows the same steps. It creates a DockingPaneResolver whose flag comes from a numeric lookup
 * through QueueHelper.SearchFile, then allocates a double array whose length comes from another
 * lookup. The array is filled either in bulk by QueueHelper.BuildFile or by writing two looked-up
 * slots with QueueHelper.ToggleAssistant values, and is stored on the resolver as LoadOutline. The
 * resolver and a control from LineManager.ExtractControl go into an IconSettings, which is passed
 * to the AssemblyDesigner constructor. Nothing is cached, so every read repeats all lookups and
 * returns a new instance.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Drawing.Printing;
	using System.Security.Cryptography;

	public partial class AssemblyDesigner :MenuItemFactory
	{
		#region AssemblyDesigner Creator

		/// <summary>
		/// Bulk-filled variant: the outline array is handed whole to QueueHelper.BuildFile instead
		/// of having single slots written. The comments here describe the shared steps that the
		/// other getters repeat with different keys.
		/// </summary>
		public static AssemblyDesigner PublishSymbol
		{
			// Get-only, so callers cannot replace the factory. Because each read builds a new
			// object, two reads of this property give two distinct designers, and reference
			// comparisons between them are false.
			get
			{
				// The lookup result is turned into the constructor's bool by comparing it with
				// zero: any nonzero value, negative ones included, gives true, and only an exact
				// zero gives false.
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342241) != 0);
				// Source is a second reference to the same resolver object, not a copy. Setting
				// LoadOutline through Source below is therefore visible through resolver, which is
				// the variable later stored on the settings.
				DockingPaneResolver Source = resolver;
				// The looked-up value sets the array length. A new double array starts with every
				// element at 0.0, so if the lookup returned 3, BuildFile would receive three zeros
				// to fill. A negative length makes the allocation throw before any resolver setup
				// is finished, and a zero gives an empty array.
				double[] outline = new double[QueueHelper.SearchFile(1342245)];
				// The array is filled before it is attached to the resolver, so the resolver never
				// holds a half-filled outline as far as this getter is concerned. The key passed
				// here follows the one used for the length.
				QueueHelper.BuildFile(outline, 1342249);
				// The outline is attached before the resolver goes into the settings and the
				// designer constructor, so the constructor receives a resolver that already
				// carries its outline.
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				// ChangeResource takes the control that LineManager.ExtractControl returns for
				// this property's key. These keys come from a different numeric range than the
				// QueueHelper keys, so each property has its own pair of key sets.
				setting.ChangeResource = LineManager.ExtractControl(376786);
				// The same resolver object goes into DisableAddin. Later changes made through the
				// settings, or through Source, therefore act on one shared object and not on
				// separate copies.
				setting.DisableAddin = resolver;

				// The designer is built only after the settings are complete. Any exception from
				// an earlier lookup or allocation means no designer is created.
				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, identical in shape to PublishSymbol but with its own run of lookup
		/// keys and its own control key.
		/// </summary>
		public static AssemblyDesigner OrderStub
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342282) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342286)];
				QueueHelper.BuildFile(outline, 1342290);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376813);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: instead of a bulk fill, exactly two elements of the outline are
		/// written, and the positions themselves come from lookups.
		/// </summary>
		public static AssemblyDesigner FreeConnection
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342323) != 0);
				DockingPaneResolver Source = resolver;
				// As in the bulk variant, the array starts as all 0.0. Only the two slots written
				// below change, so with a length of 4 and looked-up indices 0 and 2, elements 1
				// and 3 stay 0.0 when the array is attached.
				double[] outline = new double[QueueHelper.SearchFile(1342327)];
				// The index is evaluated by a lookup rather than written as a literal. A result
				// outside 0 to length minus 1 throws IndexOutOfRangeException, and the designer is
				// then never built.
				outline[QueueHelper.SearchFile(1342331)] = QueueHelper.ToggleAssistant(1342335);
				// The second write uses its own index lookup. If both lookups returned the same
				// index, this later assignment would overwrite the first and leave a single
				// nonzero slot.
				outline[QueueHelper.SearchFile(1342343)] = QueueHelper.ToggleAssistant(1342347);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376840);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: its outline gets two looked-up positions set from ToggleAssistant
		/// values before being stored on the resolver.
		/// </summary>
		public static AssemblyDesigner ClearQueue
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342355) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342359)];
				outline[QueueHelper.SearchFile(1342363)] = QueueHelper.ToggleAssistant(1342367);
				outline[QueueHelper.SearchFile(1342375)] = QueueHelper.ToggleAssistant(1342379);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376869);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant with its own key run. The rest of the array keeps the 0.0 default
		/// elements are given at allocation.
		/// </summary>
		public static AssemblyDesigner ExtractToolbox
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342387) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342391)];
				outline[QueueHelper.SearchFile(1342395)] = QueueHelper.ToggleAssistant(1342399);
				outline[QueueHelper.SearchFile(1342407)] = QueueHelper.ToggleAssistant(1342411);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376898);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. The resolver flag, array length, both indices and both slot values
		/// each come from separate lookups made on every read.
		/// </summary>
		public static AssemblyDesigner GeneratePlugin
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342419) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342423)];
				outline[QueueHelper.SearchFile(1342427)] = QueueHelper.ToggleAssistant(1342431);
				outline[QueueHelper.SearchFile(1342439)] = QueueHelper.ToggleAssistant(1342443);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376927);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: BuildFile receives the freshly zeroed array sized by this
		/// property's length lookup.
		/// </summary>
		public static AssemblyDesigner SaveAddin
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342451) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342455)];
				QueueHelper.BuildFile(outline, 1342459);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376956);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, built the same way as SaveAddin apart from its keys.
		/// </summary>
		public static AssemblyDesigner TestConfig
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342492) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342496)];
				QueueHelper.BuildFile(outline, 1342500);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376985);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant. A zero length lookup would pass an empty array to BuildFile.
		/// </summary>
		public static AssemblyDesigner ChangeConfig
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342533) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342537)];
				QueueHelper.BuildFile(outline, 1342541);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377014);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: two looked-up positions are written, and every other element stays at
		/// 0.0.
		/// </summary>
		public static AssemblyDesigner BuildAssistant
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342574) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342578)];
				outline[QueueHelper.SearchFile(1342582)] = QueueHelper.ToggleAssistant(1342586);
				outline[QueueHelper.SearchFile(1342594)] = QueueHelper.ToggleAssistant(1342598);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377043);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. The settings hold the same resolver that received the outline through
		/// Source.
		/// </summary>
		public static AssemblyDesigner FormatEditor
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342606) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342610)];
				outline[QueueHelper.SearchFile(1342614)] = QueueHelper.ToggleAssistant(1342618);
				outline[QueueHelper.SearchFile(1342626)] = QueueHelper.ToggleAssistant(1342630);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377070);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant with a fresh resolver, array, settings and designer on each access.
		/// </summary>
		public static AssemblyDesigner CopyMenu
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342638) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342642)];
				outline[QueueHelper.SearchFile(1342646)] = QueueHelper.ToggleAssistant(1342650);
				outline[QueueHelper.SearchFile(1342658)] = QueueHelper.ToggleAssistant(1342662);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377097);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. An out-of-range index lookup throws before the settings object is
		/// created.
		/// </summary>
		public static AssemblyDesigner PrintTemplate
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342670) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342674)];
				outline[QueueHelper.SearchFile(1342678)] = QueueHelper.ToggleAssistant(1342682);
				outline[QueueHelper.SearchFile(1342690)] = QueueHelper.ToggleAssistant(1342694);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377124);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: the flag is true for any nonzero lookup result.
		/// </summary>
		public static AssemblyDesigner ExtractDomain
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342702) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342706)];
				outline[QueueHelper.SearchFile(1342710)] = QueueHelper.ToggleAssistant(1342714);
				outline[QueueHelper.SearchFile(1342722)] = QueueHelper.ToggleAssistant(1342726);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377151);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: the outline is filled by BuildFile rather than by indexed writes.
		/// </summary>
		public static AssemblyDesigner IncreaseDialog
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342734) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342738)];
				QueueHelper.BuildFile(outline, 1342742);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377178);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, following the same allocate, fill, attach and wrap order as
		/// PublishSymbol.
		/// </summary>
		public static AssemblyDesigner SearchXmlFile
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342775) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342779)];
				QueueHelper.BuildFile(outline, 1342783);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377205);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant; the two writes happen in order, so a shared index keeps the second
		/// value.
		/// </summary>
		public static AssemblyDesigner NavigateQueue
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342816) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342820)];
				outline[QueueHelper.SearchFile(1342824)] = QueueHelper.ToggleAssistant(1342828);
				outline[QueueHelper.SearchFile(1342836)] = QueueHelper.ToggleAssistant(1342840);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377232);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant with its own ExtractControl key for ChangeResource.
		/// </summary>
		public static AssemblyDesigner DetachPlugin
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342848) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342852)];
				outline[QueueHelper.SearchFile(1342856)] = QueueHelper.ToggleAssistant(1342860);
				outline[QueueHelper.SearchFile(1342868)] = QueueHelper.ToggleAssistant(1342872);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377261);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. The resolver carries its outline before it is stored in DisableAddin.
		/// </summary>
		public static AssemblyDesigner AttachDomain
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342880) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342884)];
				outline[QueueHelper.SearchFile(1342888)] = QueueHelper.ToggleAssistant(1342892);
				outline[QueueHelper.SearchFile(1342900)] = QueueHelper.ToggleAssistant(1342904);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377290);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: the outline length and both write positions come from lookups, not
		/// literals.
		/// </summary>
		public static AssemblyDesigner NavigateSolution
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342912) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342916)];
				outline[QueueHelper.SearchFile(1342920)] = QueueHelper.ToggleAssistant(1342924);
				outline[QueueHelper.SearchFile(1342932)] = QueueHelper.ToggleAssistant(1342936);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377319);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant returning a new designer on each read.
		/// </summary>
		public static AssemblyDesigner ViewToolbox
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342944) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342948)];
				outline[QueueHelper.SearchFile(1342952)] = QueueHelper.ToggleAssistant(1342956);
				outline[QueueHelper.SearchFile(1342964)] = QueueHelper.ToggleAssistant(1342968);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377348);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: BuildFile fills the array before it becomes the resolver's
		/// LoadOutline.
		/// </summary>
		public static AssemblyDesigner QuoteMenuItem
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342976) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342980)];
				QueueHelper.BuildFile(outline, 1342984);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377377);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, with the same allocation rule that a negative length lookup throws.
		/// </summary>
		public static AssemblyDesigner CopyGroup
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343017) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343021)];
				QueueHelper.BuildFile(outline, 1343025);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377406);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: elements outside the two looked-up indices stay 0.0.
		/// </summary>
		public static AssemblyDesigner ChangeDomain
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343058) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343062)];
				outline[QueueHelper.SearchFile(1343066)] = QueueHelper.ToggleAssistant(1343070);
				outline[QueueHelper.SearchFile(1343078)] = QueueHelper.ToggleAssistant(1343082);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377435);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. Source and resolver are one object, so the outline set through Source
		/// is what the settings carry.
		/// </summary>
		public static AssemblyDesigner FormatFile
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343090) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343094)];
				outline[QueueHelper.SearchFile(1343098)] = QueueHelper.ToggleAssistant(1343102);
				outline[QueueHelper.SearchFile(1343110)] = QueueHelper.ToggleAssistant(1343114);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377462);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant, with both slot values taken from ToggleAssistant.
		/// </summary>
		public static AssemblyDesigner ChangeIcon
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343122) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343126)];
				outline[QueueHelper.SearchFile(1343130)] = QueueHelper.ToggleAssistant(1343134);
				outline[QueueHelper.SearchFile(1343142)] = QueueHelper.ToggleAssistant(1343146);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377489);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. An exception in any lookup stops the getter before the designer
		/// constructor runs.
		/// </summary>
		public static AssemblyDesigner CheckPath
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343154) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343158)];
				outline[QueueHelper.SearchFile(1343162)] = QueueHelper.ToggleAssistant(1343166);
				outline[QueueHelper.SearchFile(1343174)] = QueueHelper.ToggleAssistant(1343178);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377516);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: the length lookup sizes the array and BuildFile fills it.
		/// </summary>
		public static AssemblyDesigner ReplaceGroup
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343186) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343190)];
				QueueHelper.BuildFile(outline, 1343194);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377543);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, identical in steps to ReplaceGroup with its own keys.
		/// </summary>
		public static AssemblyDesigner RemoveToolbar
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343227) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343231)];
				QueueHelper.BuildFile(outline, 1343235);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377570);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant with a new resolver and settings created on each access.
		/// </summary>
		public static AssemblyDesigner PublishResource
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343268) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343272)];
				QueueHelper.BuildFile(outline, 1343276);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377597);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: two indexed writes, and the remaining elements keep their zeroed
		/// start.
		/// </summary>
		public static AssemblyDesigner ListPage
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343309) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343313)];
				outline[QueueHelper.SearchFile(1343317)] = QueueHelper.ToggleAssistant(1343321);
				outline[QueueHelper.SearchFile(1343329)] = QueueHelper.ToggleAssistant(1343333);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377624);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant; the name is used as it stands, and the body matches the other
		/// indexed-write getters.
		/// </summary>
		public static AssemblyDesigner DetachPciture
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343341) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343345)];
				outline[QueueHelper.SearchFile(1343349)] = QueueHelper.ToggleAssistant(1343353);
				outline[QueueHelper.SearchFile(1343361)] = QueueHelper.ToggleAssistant(1343365);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377651);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. The resolver flag comes from the first lookup compared with zero.
		/// </summary>
		public static AssemblyDesigner UnregisterSymbol
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343373) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343377)];
				outline[QueueHelper.SearchFile(1343381)] = QueueHelper.ToggleAssistant(1343385);
				outline[QueueHelper.SearchFile(1343393)] = QueueHelper.ToggleAssistant(1343397);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377678);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant that attaches the outline before wrapping the resolver in the settings.
		/// </summary>
		public static AssemblyDesigner ReduceTemplate
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343405) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343409)];
				outline[QueueHelper.SearchFile(1343413)] = QueueHelper.ToggleAssistant(1343417);
				outline[QueueHelper.SearchFile(1343425)] = QueueHelper.ToggleAssistant(1343429);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377705);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: BuildFile gets the whole zeroed array.
		/// </summary>
		public static AssemblyDesigner ClearSolution
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343437) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343441)];
				QueueHelper.BuildFile(outline, 1343445);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377732);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, with the same order of steps as ClearSolution.
		/// </summary>
		public static AssemblyDesigner SortBitmap
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343478) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343482)];
				QueueHelper.BuildFile(outline, 1343486);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377759);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. Its body matches DetachPciture in shape, with different keys
		/// throughout.
		/// </summary>
		public static AssemblyDesigner DisconnectPciture
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343519) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343523)];
				outline[QueueHelper.SearchFile(1343527)] = QueueHelper.ToggleAssistant(1343531);
				outline[QueueHelper.SearchFile(1343539)] = QueueHelper.ToggleAssistant(1343543);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377786);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: any index lookup outside the array bounds throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static AssemblyDesigner CheckAction
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343551) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343555)];
				outline[QueueHelper.SearchFile(1343559)] = QueueHelper.ToggleAssistant(1343563);
				outline[QueueHelper.SearchFile(1343571)] = QueueHelper.ToggleAssistant(1343575);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377815);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant, returning an unshared designer on every read.
		/// </summary>
		public static AssemblyDesigner ExitPackage
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343583) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343587)];
				outline[QueueHelper.SearchFile(1343591)] = QueueHelper.ToggleAssistant(1343595);
				outline[QueueHelper.SearchFile(1343603)] = QueueHelper.ToggleAssistant(1343607);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377844);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: the two slot values come from ToggleAssistant with separate keys.
		/// </summary>
		public static AssemblyDesigner CopyCommand
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343615) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343619)];
				outline[QueueHelper.SearchFile(1343623)] = QueueHelper.ToggleAssistant(1343627);
				outline[QueueHelper.SearchFile(1343635)] = QueueHelper.ToggleAssistant(1343639);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377873);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. Apart from the written slots, the outline is all 0.0.
		/// </summary>
		public static AssemblyDesigner CopyNetwork
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343647) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343651)];
				outline[QueueHelper.SearchFile(1343655)] = QueueHelper.ToggleAssistant(1343659);
				outline[QueueHelper.SearchFile(1343667)] = QueueHelper.ToggleAssistant(1343671);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377902);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant: the array length and fill both come from this property's key run.
		/// </summary>
		public static AssemblyDesigner HideStub
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343679) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343683)];
				QueueHelper.BuildFile(outline, 1343687);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377931);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant built exactly like HideStub apart from its keys.
		/// </summary>
		public static AssemblyDesigner UnregisterEditor
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343720) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343724)];
				QueueHelper.BuildFile(outline, 1343728);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377960);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant. The resolver handed to the settings already holds the outline.
		/// </summary>
		public static AssemblyDesigner RemovePage
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343761) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343765)];
				outline[QueueHelper.SearchFile(1343769)] = QueueHelper.ToggleAssistant(1343773);
				outline[QueueHelper.SearchFile(1343781)] = QueueHelper.ToggleAssistant(1343785);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(377989);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant with a fresh lookup of every value on each access.
		/// </summary>
		public static AssemblyDesigner OpenReference
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343793) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343797)];
				outline[QueueHelper.SearchFile(1343801)] = QueueHelper.ToggleAssistant(1343805);
				outline[QueueHelper.SearchFile(1343813)] = QueueHelper.ToggleAssistant(1343817);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(378018);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant: indices and values are looked up separately for each of the two
		/// writes.
		/// </summary>
		public static AssemblyDesigner DetachReference
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1343825) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1343829)];
				outline[QueueHelper.SearchFile(1343833)] = QueueHelper.ToggleAssistant(1343837);
				outline[QueueHelper.SearchFile(1343845)] = QueueHelper.ToggleAssistant(1343849);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(378047);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant; its lookup keys sit below the range used by PublishSymbol, but the
		/// steps are the same.
		/// </summary>
		public static AssemblyDesigner IncreasePage
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342136) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342140)];
				outline[QueueHelper.SearchFile(1342144)] = QueueHelper.ToggleAssistant(1342148);
				outline[QueueHelper.SearchFile(1342156)] = QueueHelper.ToggleAssistant(1342160);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376705);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Two-slot variant, with the same lower key range as IncreasePage and the same
		/// indexed-write steps.
		/// </summary>
		public static AssemblyDesigner ReduceDrive
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342168) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342172)];
				outline[QueueHelper.SearchFile(1342176)] = QueueHelper.ToggleAssistant(1342180);
				outline[QueueHelper.SearchFile(1342188)] = QueueHelper.ToggleAssistant(1342192);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376732);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}

		/// <summary>
		/// Bulk-filled variant, the last factory here: BuildFile fills the zeroed outline before
		/// the resolver is wrapped into the settings.
		/// </summary>
		public static AssemblyDesigner HideClient
		{
			get
			{
				DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1342200) != 0);
				DockingPaneResolver Source = resolver;
				double[] outline = new double[QueueHelper.SearchFile(1342204)];
				QueueHelper.BuildFile(outline, 1342208);
				Source.LoadOutline = outline;
				IconSettings setting = new IconSettings();
				setting.ChangeResource = LineManager.ExtractControl(376759);
				setting.DisableAddin = resolver;

				AssemblyDesigner designer = new AssemblyDesigner(setting);
				return designer;
			}
		}
		#endregion
	}
}
