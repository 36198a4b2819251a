/*
 * Defines a node record whose public fields hold one recorded operation: a category value, an
 * arbitrary payload object, a transform, style values, a numeric flag word and four doubles that
 * callers treat as two corners of a box. Nodes form a singly linked list through reasonList. Other
 * code extends the list by setting the tail's reasonList and then moving the tail on. The nested
 * MenuItemSettings and AddinTable step along that list one node at a time.
 */
using DevExpress.XtraTreeList;
using System.ComponentModel;
using ActiproSoftware.SyntaxEditor;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
      [System.Diagnostics.DebuggerDisplay("{Command}"), EditorBrowsable(EditorBrowsableState.Never)]
      public class DeploymentDesigner
      {
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ContextTree		firstCategory;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object			lastHandler;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AffineTransform		previousLock;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BitmapInvoker		uriSet;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[]			urlCollection;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double			urlLength;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public GroupStack			firstPropStore;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LineStyleSnapshot linePosition;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFBlendMode	managerCache;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Template	activeWrapper;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public uint				nextUrl;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double			activePropStore;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double			rootVariable;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double			versionMap;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double			pathCollection;

    		/// <summary>
    		/// Only firstCategory comes from the caller. nextUrl and the four doubles get starting
    		/// values from QueueHelper, and every other field stays null or zero until the code
    		/// that creates the node fills it.
    		/// </summary>
    		[EditorBrowsable(EditorBrowsableState.Never)]
              public DeploymentDesigner(ContextTree keywordsID)
		{
			this.firstCategory = keywordsID;
			nextUrl = (uint) QueueHelper.SearchFile(91029);
			this.activePropStore = QueueHelper.ToggleAssistant(91033);
			this.rootVariable = QueueHelper.ToggleAssistant(91041);
			this.versionMap = QueueHelper.ToggleAssistant(91049);
			this.pathCollection = QueueHelper.ToggleAssistant(91057);
		}
		
		/// <summary>
		/// Copies each field except reasonList, so the copy starts with no successor. urlCollection
		/// is an array, so the copy and the source share the same double[]. A null source throws
		/// NullReferenceException on the first field read.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
              public DeploymentDesigner(DeploymentDesigner keywordsID)
		{
			this.firstCategory = keywordsID.firstCategory;
			this.lastHandler = keywordsID.lastHandler;
			this.previousLock = keywordsID.previousLock;
			this.uriSet = keywordsID.uriSet;
			this.urlCollection = keywordsID.urlCollection;
			this.urlLength = keywordsID.urlLength;
			this.firstPropStore = keywordsID.firstPropStore;
			this.linePosition = keywordsID.linePosition;
			this.managerCache = keywordsID.managerCache;
			this.activeWrapper = keywordsID.activeWrapper;
			this.nextUrl = keywordsID.nextUrl;
			this.activePropStore = keywordsID.activePropStore;
			this.rootVariable = keywordsID.rootVariable;
			this.versionMap = keywordsID.versionMap;
			this.pathCollection = keywordsID.pathCollection;
		}

		/// <summary>
		/// Link to the next node, where null marks the tail. StoreType appends by setting the
		/// current tail's reasonList to the new node and then making the new node the tail.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DeploymentDesigner reasonList;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public class MenuItemSettings
		{
			public MenuItemSettings()
			{
			}

			/// <summary>
			/// Returns the successor of the given node, or null when the node is the tail; a null
			/// node throws NullReferenceException.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual DeploymentDesigner ExtractControl(DeploymentDesigner keywordsID)
			{
				return keywordsID.reasonList;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public class AddinTable : MenuItemSettings
		{
			public AddinTable()
			{
			}

			/// <summary>
			/// Gives the same result as the base method: the node's reasonList.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override DeploymentDesigner ExtractControl(DeploymentDesigner keywordsID)
			{
				return keywordsID.reasonList;
			}
		}
	}
}
