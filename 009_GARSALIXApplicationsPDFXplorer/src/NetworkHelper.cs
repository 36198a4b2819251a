/*
 * Defines NetworkHelper, an EventArgs type that carries a ContextSet and a ConditionCollection to
 * handlers. The original collection stays readable through GenerateLine, and a handler may supply
 * a replacement through AddPage. An internal flag starts from a fixed value and is set to fixed
 * values whenever ResolveControl or AddPage is assigned. Also defines TemplateManager, a
 * DialogToken that passes a string to its base and keeps a ConnectionManager exposed through
 * AllocateStub.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;

	#endregion

	public class NetworkHelper : System.EventArgs
	{
		#region Members

		private ContextSet					wrapperSet;
		private ConditionCollection					 colorInitialized;
		private bool						childCaption;
		private DialogStack						idInstance;
		private ConditionCollection					 currentCategory;

		#endregion

		//======================================
		// Constructor: NetworkHelper()
		//======================================
		internal NetworkHelper(ContextSet wrapperSet, ConditionCollection colorInitialized)
		{
			this.wrapperSet			 = wrapperSet;
			this.colorInitialized		 = colorInitialized;
			// The replaceable collection starts as the original, so AddPage returns the original
			// collection until a handler assigns another one.
			currentCategory			 = colorInitialized;

			childCaption			 = FileStream.ProcessOutline(11096) != 0;
		}

		#region Leaders

		//==========================
		// Property: AllocateMenu
		//==========================
		public ContextSet AllocateMenu
		{
			get
			{
				return wrapperSet;
			}
		}

		//==========================
		// Property: GenerateLine
		//==========================
		public ConditionCollection GenerateLine
		{
			get
			{
				return colorInitialized;
			}
		}

		//======================================
		// Property: ReplaceFunction
		//======================================
		internal bool ReplaceFunction
		{
			get
			{
				return childCaption;
			}

			set
			{
				childCaption = value;
			}
		}

		//==========================
		// Property: ResolveControl
		//==========================
		public DialogStack ResolveControl
		{
			get
			{
				return idInstance;
			}

			set
			{
				idInstance					 = value;
				// Assigning a DialogStack also sets the flag, as does assigning a new collection
				// through AddPage.
				childCaption				 = FileStream.ProcessOutline(11088) != 0;
			}
		}

		//===============================
		// Property: AddPage
		//===============================
		public ConditionCollection AddPage
		{
			get
			{
				return currentCategory;
			}

			set
			{
				if (value == null)
				{
					// A replacement collection must not be null; the original passed to the
					// constructor is not checked.
					throw new System.ArgumentNullException(DeploymentProvider.FindCondition(15957));
				}

				currentCategory = value;
				childCaption = FileStream.ProcessOutline(11092) != 0;
			}
		}

		#endregion
	}

	//===========================================
	// CLASS: TemplateManager
	//===========================================
	public class TemplateManager : DialogToken
	{
		#region Attributes

		private ConnectionManager		colorInitialized;

		#endregion

		//==================================
		// Constructor: TemplateManager()
		//==================================
		public TemplateManager(ConnectionManager wrapperSet, string colorInitialized) : base(colorInitialized)
		{
			// The ConnectionManager is stored only here and read back through AllocateStub; the
			// string goes to the DialogToken base constructor.
			this.colorInitialized		 = wrapperSet;
		}

		#region Properties

		public ConnectionManager AllocateStub
		{
			get
			{
				return colorInitialized;
			}
		}

		#endregion
	}
}
