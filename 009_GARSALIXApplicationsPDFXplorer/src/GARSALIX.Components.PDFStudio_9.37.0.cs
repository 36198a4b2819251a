/*
 * EditorList is an immutable pair: the int is read back through SearchFile and the long through
 * RebuildToolbar. EmulatorAttribute is an abstract node holding a TemplateService and two links to
 * other nodes, exposed through read-only properties. Its fields are internal, so code in the
 * assembly sets them directly. Subclasses supply BuildFile and DeleteDomain(base_size, cur_size).
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal struct EditorList
	{
		#region Fields

		private int intValue;

		private long longValue;

		#endregion

		#region Constructors

		public EditorList(long longPart, int intPart)
		{
			longValue = longPart ;
			intValue = intPart ;
		}

		#endregion

		#region Properties

		public int SearchFile
		{
			get
			{
				return intValue ;
			}
		}

		public long RebuildToolbar
		{
			get
			{
				return longValue ;
			}
		}

		#endregion

	}

	internal abstract class EmulatorAttribute
	{
		#region Protected fields

		internal TemplateService keywordsID;

		internal EmulatorAttribute windowAvailable;

		internal EmulatorAttribute firstCategory;

		#endregion

		#region Constructors

		protected EmulatorAttribute()
		{}

		#endregion

		#region Public properties & Methods

		public abstract long BuildFile { get; }

		public abstract void DeleteDomain( long base_size, long cur_size );

		public TemplateService DeployEditor
		{
			get
			{
				return keywordsID ;
			}
		}

		public EmulatorAttribute LoadOutline
		{
			get
			{
				return windowAvailable ;
			}
		}

		public EmulatorAttribute ToggleBitmap
		{
			get
			{
				return firstCategory;
			}
		}

		#endregion

	}
}
