/*
 * Stores per-instance settings on top of MethodConverter. JoinEmulator resets them to defaults,
 * and NavigateTextFile copies them from another AspectManager. Both run the base version first.
 * Each AddinTree is kept exclusive with one base double array. Setting AllocateView clears
 * QuoteBitmap, and setting QuoteBitmap clears AllocateView. RegisterConfig and UncheckEditor
 * behave the same way.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class AspectManager : MethodConverter {
		private string nextValues;
		private AddinTree keywordsToken;
		private AddinTree addressPosition;
		private SymbolTable outputCache;
		private bool parentValues;
		private int childLock;
		private AddinType lastHandler;
		private List<PaneAttribute> parentPath;
		private PathBuilder outputPosition;
		private AspectOptions variableLength;
		private AspectOptions urlCache;

		internal AspectManager() {
			this.JoinEmulator();
		}

		internal AspectManager(AspectManager nextValues) {
			this.NavigateTextFile(nextValues);
		}

		/// <exclude/>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void JoinEmulator() {
			base.JoinEmulator();
			// Both option sets start as fresh objects. The flag is true for any nonzero
			// AspectSettings value.
			variableLength = new AspectOptions();
			urlCache = new AspectOptions();
			parentValues = AspectSettings.DisposeTreeNode(65722) != 0;
			childLock = AspectSettings.DisposeTreeNode(65726);
		}

		/// <exclude/>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void NavigateTextFile(MethodConverter nextValues) {
			base.NavigateTextFile(nextValues);
			// The cast gives null for any other MethodConverter type, so callers must pass an
			// AspectManager.
			AspectManager keywordsToken = nextValues as AspectManager;

			this.keywordsToken = keywordsToken.QuoteBitmap;
			this.addressPosition = keywordsToken.UncheckEditor;
			this.lastHandler = keywordsToken.lastHandler;
			// The pane list is rebuilt as a new List filled with the source's items, so later
			// edits do not touch the source's list. A null source list leaves this one as it was.
			if(keywordsToken.Show != null) {
				parentPath = new List<PaneAttribute>();
				parentPath.AddRange(keywordsToken.Show);
			}
			// UncheckDomain runs on this instance's own variableLength, so that field must already
			// exist. urlCache, ClosePage and OpenPage are not taken from the source.
			variableLength.UncheckDomain(keywordsToken.UpdateDirectory);
			parentValues = keywordsToken.parentValues;
			outputCache = keywordsToken.outputCache;
			childLock = keywordsToken.childLock;
		}

		internal string OpenPage {
			get {
				return nextValues;
			}
			set {
				nextValues = value;
			}
		}

		/// <see cref="MethodConverter.AllocateView">base.AllocateView</see>
		public override double[] AllocateView {
			get {
				return base.AllocateView;
			}
			set {
				base.AllocateView = value;
				// Setting the array drops the AddinTree form, so only one of the two is held at a
				// time. QuoteBitmap does the reverse.
				this.keywordsToken = null;
			}
		}

		/// <see cref="MethodConverter.RegisterConfig">base.RegisterConfig</see>
		public override double[] RegisterConfig {
			get {
				return base.RegisterConfig;
			}
			set {
				base.RegisterConfig = value;
				// Mirrors AllocateView: this array and UncheckEditor exclude each other.
				this.addressPosition = null;
			}
		}

		/// <exclude/>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public AddinTree QuoteBitmap {
			get {
				return keywordsToken;
			}
			set {
				// Goes through base rather than this.AllocateView, so the override does not run.
				// The base array is cleared and the new tree is then kept.
				base.AllocateView = null;
				keywordsToken = value;
			}
		}

		/// <exclude/>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public AddinTree UncheckEditor {
			get {
				return addressPosition;
			}
			set {
				base.RegisterConfig = null;
				addressPosition = value;
			}
		}

		/// <exclude/>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal SymbolTable FindForm {
			get {
				return outputCache;
			}
			set {
				this.outputCache = value;
			}
		}

		internal bool UncheckQueue {
			get {
				return parentValues;
			}
			set {
				parentValues = value;
			}
		}

		internal int DisposeActivity {
			get {
				return childLock;
			}
			set {
				this.childLock = value;
			}
		}

		internal AddinType AllocateDockingPane {
			get {
				return lastHandler;
			}
			set {
				lastHandler = value;
			}
		}

		internal List<PaneAttribute> Show {
			get {
				return parentPath;
			}
			set {
				parentPath = value;
			}
		}

		internal PathBuilder ClosePage {
			get {
				return outputPosition;
			}
			set {
				this.outputPosition = value;
			}
		}

		internal AspectOptions UpdateDirectory {
			get {
				return variableLength;
			}
			set {
				this.variableLength = value;
			}
		}

		internal AspectOptions LoadView {
			get {
				return urlCache;
			}
			set {
				this.urlCache = value;
			}
		}
	}
}
