/*
 * Pairs a TextSearchHit with the StubContext of the document it came from and exposes the hit's
 * members read-only. ToString returns the hit's SearchFile string.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;

	public class MenuDesigner
	{
		private TextSearchHit keywordID;
		private StubContext manager;

		/// <summary>
		/// A null hit throws ArgumentNullException. A null StubContext is accepted and returned
		/// as-is by SearchFile.
		/// </summary>
		public MenuDesigner(TextSearchHit keywordID, StubContext manager)
		{
            if (keywordID == null)
			{
                throw new ArgumentNullException(LineManager.ExtractControl(346842));
            }

            this.keywordID = keywordID;
			this.manager = manager;
		}

		public StubContext SearchFile
		{
			get
			{
				return manager;
			}
		}

		public string RebuildToolbar
		{
			get
			{
				return keywordID.SearchFile;
			}
		}

		public XmlFileContext ToggleDialog
		{
			get
			{
				return keywordID.RebuildToolbar;
			}
		}

		public IconCollection ToggleAssistant
		{
			get
			{
				return keywordID.ToggleDialog;
			}
		}

		public override string ToString()
		{
			return RebuildToolbar;
		}
	}
}
