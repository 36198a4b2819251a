/*
 * Reads five arrays and one number from a PDF dictionary, each through
 * DeploymentSettings.DeployEditor. Every array that is present becomes a DomainDesigner, and a
 * missing key leaves its field null or zero. OpenNetwork and ListActivity pick DeployEditor, or
 * DeleteDomain when that is null, and return one of its two values based on the absolute
 * AttachView.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class BuilderInvoker {
		private DomainDesigner m_deleteDomain;
		private DomainDesigner m_deployEditor;
		private DomainDesigner m_loadOutline;
		private DomainDesigner m_toggleBitmap;
		private DomainDesigner m_increaseXmlFile;
		private int m_attachView;
		private DatabaseTable m_exitProject;

		/// <summary>
		/// The number is stored straight into m_attachView here, bypassing the range loops in the
		/// AttachView setter.
		/// </summary>
		internal BuilderInvoker(PdfDictionary keywordsID) {
			PdfArray lastHandler = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.reasonHandle) as PdfArray;
			if (lastHandler != null)
				this.m_deleteDomain = new DomainDesigner(lastHandler);

			PdfArray previousLock = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.reasonMap) as PdfArray;
			if (previousLock != null)
				this.m_deployEditor = new DomainDesigner(previousLock);

			PdfArray m_hoverEffect = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.logLength) as PdfArray;
			if (m_hoverEffect != null)
				this.m_loadOutline = new DomainDesigner(m_hoverEffect);

			PdfArray hoverBrush = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.currentQuery) as PdfArray;
			if (hoverBrush != null)
				this.m_toggleBitmap = new DomainDesigner(hoverBrush);

			PdfArray workAfter = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.windowInitialized) as PdfArray;
			if (workAfter != null)
				this.m_increaseXmlFile = new DomainDesigner(workAfter);

			PdfNumber scopeKeyword = DeploymentSettings.DeployEditor(keywordsID, AspectSettings.queryList) as PdfNumber;
			if (scopeKeyword != null)
				this.m_attachView = (int)scopeKeyword.EditPage;
		}

		public DomainDesigner DeleteDomain {
			get {
				return this.m_deleteDomain;
			}
		}

		public DomainDesigner DeployEditor {
			get {
				return this.m_deployEditor;
			}
		}

		public DomainDesigner LoadOutline {
			get {
				return this.m_loadOutline;
			}
		}

		public DomainDesigner ToggleBitmap {
			get {
				return this.m_toggleBitmap;
			}
		}

		public DomainDesigner IncreaseXmlFile {
			get {
				return this.m_increaseXmlFile;
			}
		}

		/// <summary>
		/// If abs(AttachView) is zero or a looked-up value, this returns DeployEditor of the chosen
		/// designer; otherwise it returns LoadOutline. With no designer at all, it returns a fixed
		/// looked-up value.
		/// </summary>
		public double OpenNetwork {
			get {
				int firstCategory = System.Math.Abs(this.AttachView);
				DomainDesigner lastHandler = this.DeployEditor;
				if (lastHandler == null)
					lastHandler = this.DeleteDomain;
				if (lastHandler != null)
					return (firstCategory == 0 || firstCategory == QueueHelper.SearchFile(1670816)) ? lastHandler.DeployEditor : lastHandler.LoadOutline;
				return QueueHelper.ToggleAssistant(1670820);
			}
		}

		/// <summary>
		/// Mirrors OpenNetwork with the two values swapped, though it compares against its own
		/// looked-up value.
		/// </summary>
		public double ListActivity {
			get {
				int firstCategory = System.Math.Abs(this.AttachView);
				DomainDesigner lastHandler = this.DeployEditor;
				if (lastHandler == null)
					lastHandler = this.DeleteDomain;
				if (lastHandler != null)
					return (firstCategory == 0 || firstCategory == QueueHelper.SearchFile(1670828)) ? lastHandler.LoadOutline : lastHandler.DeployEditor;
				return QueueHelper.ToggleAssistant(1670832);
			}
		}

		public int AttachView {
			get {
				return this.m_attachView;
			}
			// The first loop keeps adding a step until the value reaches a lower bound. The second
			// keeps subtracting while the comparison result equals a looked-up flag, so the stored
			// value stays within a fixed band.
			internal set {
				this.m_attachView = value;
				while (this.m_attachView < QueueHelper.SearchFile(1670844))
					this.m_attachView += QueueHelper.SearchFile(1670840);
				while ((this.m_attachView < QueueHelper.SearchFile(1670852) ? 1 : 0) == QueueHelper.SearchFile(1670856))
					this.m_attachView -= QueueHelper.SearchFile(1670848);
			}
		}

		public DatabaseTable ExitProject {
			get {
				return this.m_exitProject;
			}
			internal set {
				this.m_exitProject = value;
			}
		}
	}
}
