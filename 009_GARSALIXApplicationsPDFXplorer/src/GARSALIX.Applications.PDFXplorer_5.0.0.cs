/*
 * Builds a four-item context menu for a ClientDictionary owner and attaches it to, or detaches it
 * from, owner.ContextMenuStrip whenever the owner raises nextCancel. The menu is created once, on
 * the first such event, using the caption and image properties as they stand at that moment.
 * Setters only store fields, so later changes never reach items that already exist. Each time the
 * menu opens, every item's Enabled state is asked of the owner again. Each click is forwarded to
 * one owner method.
 */
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	[ TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class DialogCollection : System.ComponentModel.Component
	{
		private System.Drawing.Image firstItemImage;
		private System.Drawing.Image secondItemImage;
		private System.Drawing.Image thirdItemImage;
		private System.Drawing.Image fourthItemImage;
		private ClientDictionary owner;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem firstMenuItem;
		private System.Windows.Forms.ToolStripMenuItem secondMenuItem;
		private System.Windows.Forms.ToolStripMenuItem thirdMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fourthMenuItem;
		private string secondItemText;
		private string firstItemText;
		private string thirdItemText;
		private string fourthItemText;

		internal DialogCollection( ClientDictionary owner )
		{
			firstItemImage = null ;
			secondItemImage = null ;
			thirdItemImage = null ;
			fourthItemImage = null ;
			fourthItemText = null ;

			this.owner = owner;
			// Subscribing in the constructor means the menu is built on the first nextCancel
			// event, not here.
			this.owner.nextCancel += new System.EventHandler(OnOwnerChanged);

		}
		private void OnOwnerChanged( object sender, System.EventArgs e )
		{
			UpdateContextMenu();
		}
		private void UpdateContextMenu()
		{
			// When ProjectTable.ExtractControl is true, nothing is built and
			// owner.ContextMenuStrip is left untouched.
			if( ProjectTable.ExtractControl )
				return ;
			// The menu is cached in contextMenu, so repeated owner events reuse the same items
			// instead of creating new ones.
			if( contextMenu == null )
			{
				System.Windows.Forms.ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();
// Captions come from BuildDevice and the other fallback properties, read only at this point.
firstMenuItem = new System.Windows.Forms.ToolStripMenuItem( BuildDevice  , UncheckTextFile  , OnFirstItemClick  );
menu.Items.Add( ( System.Windows.Forms.ToolStripItem )firstMenuItem );
secondMenuItem = new System.Windows.Forms.ToolStripMenuItem( IncreaseForm  , AllocateNode  , OnSecondItemClick  );
menu.Items.Add( ( System.Windows.Forms.ToolStripItem )secondMenuItem );
thirdMenuItem = new System.Windows.Forms.ToolStripMenuItem( SaveComponent  , EnableWindow  , OnThirdItemClick  );
menu.Items.Add( ( System.Windows.Forms.ToolStripItem )thirdMenuItem );
menu.Items.Add( ( System.Windows.Forms.ToolStripItem )new System.Windows.Forms.ToolStripSeparator() );
fourthMenuItem = new System.Windows.Forms.ToolStripMenuItem( NavigateAssembly  , SearchLine  , OnFourthItemClick  );
menu.Items.Add( ( System.Windows.Forms.ToolStripItem )fourthMenuItem );
// Enabled states are computed on Opening rather than at build time, so they follow the owner's
// current state.
menu.Opening += new System.ComponentModel.CancelEventHandler(OnMenuOpening);
contextMenu = menu;
			}
			// When PublishResource is set, the menu is detached if the value stored under key 0 is
			// nonzero; otherwise it is attached only if the owner has no menu. When
			// PublishResource is null, the menu is detached if it is the owner's current menu;
			// otherwise it is attached if the value under key 4 is nonzero.
			if( owner.PublishResource != null ? ( byte )QueueHelper.SearchFile( 0 ) != 0 : owner.ContextMenuStrip == contextMenu ) 
owner.ContextMenuStrip = null;
			else 
if( owner.PublishResource == null ? ( byte )QueueHelper.SearchFile( 4 ) != 0 : owner.ContextMenuStrip == null ) 
owner.ContextMenuStrip = contextMenu;		}
		/// <summary>
		/// Runs before each display; an item whose owner query returns false is shown but cannot be
		/// clicked.
		/// </summary>
		private void OnMenuOpening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			firstMenuItem.Enabled = this.owner.PublishSymbol() ;
			secondMenuItem.Enabled = this.owner.ReduceDrive() ;
			thirdMenuItem.Enabled = this.owner.FreeConnection() ;
			fourthMenuItem.Enabled = this.owner.Enable() ;
		}
		private void OnFirstItemClick( object sender, System.EventArgs e )
		{
			this.owner.HideClient() ;
		}
		private void OnSecondItemClick( object sender, System.EventArgs e )
		{
			this.owner.IncreasePage() ;
		}
		private void OnThirdItemClick( object sender, System.EventArgs e )
		{
			this.owner.OrderStub() ;
		}
		private void OnFourthItemClick( object sender, System.EventArgs e )
		{
			this.owner.GenerateDatabase() ;
		}
		/// <summary>
		/// Caption for the second item; null or empty falls back to a LineManager string through
		/// IncreaseForm.
		/// </summary>
		[ System.ComponentModel.Localizable(true)]
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		public string DisableOutline
		{
			get
			{
				return secondItemText;
			}
			set
			{
				secondItemText = value;
			}
		}
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		[ System.ComponentModel.Localizable(true)]
		public string SortEmulator
		{
			get
			{
				return firstItemText;
			}
			set
			{
				firstItemText = value;
			}
		}
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Localizable(true)]
		public string PublishReference
		{
			get
			{
				return thirdItemText;
			}
			set
			{
				thirdItemText = value;
			}
		}
		
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		[ System.ComponentModel.Localizable(true)]
		public string BatchBuildToolbar
		{
			get
			{
				return fourthItemText;
			}
			set
			{
				fourthItemText = value;
			}
		}
		/// <summary>
		/// Returns SortEmulator unless it is null or empty, in which case
		/// LineManager.ExtractControl(1) is used. For example, SortEmulator = "" yields the
		/// LineManager string, while SortEmulator = "Hide" yields "Hide".
		/// </summary>
		internal string BuildDevice
		{
			get
			{
				return !string.IsNullOrEmpty( SortEmulator ) ? SortEmulator : LineManager.ExtractControl( 1 );
			}
		}
		internal string IncreaseForm
		{
			get
			{
				return !string.IsNullOrEmpty( DisableOutline ) ? DisableOutline : LineManager.ExtractControl( 8 );
			}
		}
		internal string SaveComponent
		{
			get
			{
				return !string.IsNullOrEmpty( PublishReference ) ? PublishReference : LineManager.ExtractControl( 17 );
			}
		}
		internal string NavigateAssembly
		{
			get
			{
				return !string.IsNullOrEmpty( BatchBuildToolbar ) ? BatchBuildToolbar : LineManager.ExtractControl( 28 );
			}
		}
		/// <summary>
		/// Image shown on the first item; null gives an item with no image.
		/// </summary>
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		public System.Drawing.Image UncheckTextFile
		{
			get
			{
				return firstItemImage;
			}
			set
			{
				firstItemImage = value;
			}
		}
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		[ System.ComponentModel.DefaultValue(null)]
		public System.Drawing.Image AllocateNode
		{
			get
			{
				return secondItemImage;
			}
			set
			{
				secondItemImage = value;
			}
		}
		[ System.ComponentModel.DefaultValue(null)]
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		public System.Drawing.Image EnableWindow
		{
			get
			{
				return thirdItemImage;
			}
			set
			{
				thirdItemImage = value;
			}
		}
		[ System.ComponentModel.Category("BuiltIn-ContextMenu")]
		[ System.ComponentModel.DefaultValue(null)]
		public System.Drawing.Image SearchLine
		{
			get
			{
				return fourthItemImage;
			}
			set
			{
				fourthItemImage = value;
			}
		}
	}
}
