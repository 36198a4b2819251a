/*
 * Builds a drop-down appearance for an item whose owner exposes an EditPage. FormatRegistry reads
 * the item size, records it in RemoveFile, stores the RemovePage array under lineList and measures
 * up to four text lines. It then draws each non-empty line into a new RegistryType sized to the
 * widest line, and places that on parentMapping with the item size.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	public class SymbolTree :GroupQueue	{
		#region extra streams
		public SymbolTree() : base(){}

		#region Generate
		internal SymbolTree( PdfDictionary blankImage, bool excerptTag)
			: base(blankImage, excerptTag)
		{ }
		#endregion

#region internal properties
		internal ContextProvider FreeConnection{get{return this.UnregisterActivator as ContextProvider;}}
		#endregion

		#region internal methods
		/// <summary>
		/// Each call replaces RemoveFile and the lineList entry. RemoveFile is set before the size
		/// check below, so it changes even when nothing is drawn.
		/// </summary>
		internal override void FormatRegistry(bool useManager)
		{ 
            // Without an EditPage nothing changes, and RemoveFile keeps its earlier value.
            if (this.FreeConnection.EditPage == null)
		        return;
            DomainDesigner cntl = this.SelectFile;
            int dropdownModel = this.ClearFile;
            double sourceHeaderControl = cntl.DeployEditor;
            double sourceTextIndex = cntl.LoadOutline;
            // For any of these four ClearFile values, width and height are swapped before use. For
            // example, a 100 by 20 item becomes 20 by 100, both for RemoveFile and for the final
            // placement.
            if (dropdownModel == QueueHelper.SearchFile(22869)
                || dropdownModel == QueueHelper.SearchFile(22873)
                || dropdownModel == QueueHelper.SearchFile(22877)
                || dropdownModel == QueueHelper.SearchFile(22881))
            {
                double tmp = sourceHeaderControl;
                sourceHeaderControl = sourceTextIndex;
                sourceTextIndex = tmp;
            }
            this.RemoveFile = new LineEditor(sourceHeaderControl,sourceTextIndex);
            // If either dimension equals this constant, the method stops after setting RemoveFile,
            // before lineList or any drawing is touched.
            if (sourceHeaderControl == QueueHelper.ToggleAssistant(22889)
               || sourceTextIndex == QueueHelper.ToggleAssistant(22897))
            {
                return;
            }
			PdfArray itemList = RemovePage(); 
			this.parentMapping.GenerateView[    AspectSettings.lineList] = itemList;
			// The text attribute falls back from CloneIcon to SearchMemory, and then to a newly
			// built FileDesigner.
			OptionsTree attr = this.CloneIcon;
			if (attr == null)
			{
				attr = this.SearchMemory;
				if (attr == null)
					attr = new FileDesigner((IconSite)QueueHelper.SearchFile(22909), QueueHelper.ToggleAssistant(22913));
			}
			// Without CloseDisk, a ConditionContext built from three byte constants is used
			// instead.
			PathLoader  soff = new PathLoader(this.CloseDisk != null ? this.CloseDisk :
                    new ConditionContext((byte)QueueHelper.SearchFile(22921), (byte)QueueHelper.SearchFile(22925), (byte)QueueHelper.SearchFile(22929)));
            // calculate cell size and required height of drop down
			string ctrlName  = string.IsNullOrEmpty(FreeConnection.EditPage.ListActivity) ? 
				"" : LineManager.ExtractControl(32261) + FreeConnection.EditPage.ListActivity;
			// As with ctrlName, each line is empty when its source field is empty, and otherwise a
			// fixed prefix followed by the field.
			string ctrlTitle = string.IsNullOrEmpty(FreeConnection.EditPage.IncreaseXmlFile) ? 
				"" : LineManager.ExtractControl(32302) + FreeConnection.EditPage.IncreaseXmlFile;
			string ctrlReader   = string.IsNullOrEmpty(FreeConnection.EditPage.ToggleBitmap) ? 
				"" : LineManager.ExtractControl(32319) + FreeConnection.EditPage.ToggleBitmap;
			string ctrlProfile = "";
            // ctrlProfile stays empty unless the timerList entry is a SolutionService. Its text is
            // formatted with the invariant culture, so it does not vary with the user's locale.
            SolutionService offlineSession = this.FreeConnection.EditPage.DeployEditor[AspectSettings.timerList] as SolutionService;
            if (offlineSession != null)
                ctrlProfile = String.Format(
                    CultureInfo.InvariantCulture,
                    LineManager.ExtractControl(32340),
                    TreeNodeAttribute.IncreaseXmlFile(offlineSession.EditPage)
                    );
			
			// determine the cell extent
			double cellWidth1 = attr.DisconnectBitmap(ctrlName);
			double cellWidth2 = attr.DisconnectBitmap(ctrlTitle);
			double cellWidth3 = attr.DisconnectBitmap(ctrlReader);
			double cellWidth4 = attr.DisconnectBitmap(ctrlProfile);
			// The widest measured line sets the cell width. For example, widths 40, 55, 0 and 30
			// give 55 plus the padding added below.
			double cellWidth = Math.Max(cellWidth1, cellWidth2);
			cellWidth = Math.Max(cellWidth, cellWidth3);
			cellWidth = Math.Max(cellWidth, cellWidth4) + QueueHelper.ToggleAssistant(22941);
			// Height is SaveConnection times a constant factor, so it does not depend on how many
			// lines are non-empty.
			RegistryType dropDown = new RegistryType(cellWidth, attr.SaveConnection * QueueHelper.ToggleAssistant(22949));
			dropDown.GenerateView[    AspectSettings.userDataSet] 
                = new GroupEditor(LineManager.ExtractControl(32347));
			double ypos =QueueHelper.ToggleAssistant(22957);
			// ypos advances only after a drawn line, so empty lines leave no gap. With ctrlTitle
			// empty, ctrlReader is drawn one SaveConnection below ctrlName.
			if (ctrlName != "")
			{
				dropDown.InsertActivity.UncheckTextFile(ctrlName, attr, soff, QueueHelper.ToggleAssistant(22965), ypos);
				ypos +=attr.SaveConnection;
			}
			if (ctrlTitle != "")
			{
				dropDown.InsertActivity.UncheckTextFile(ctrlTitle, attr, soff, QueueHelper.ToggleAssistant(22973), ypos);
				ypos +=attr.SaveConnection;
			}
			if (ctrlReader != "")
			{
				dropDown.InsertActivity.UncheckTextFile(ctrlReader, attr, soff, QueueHelper.ToggleAssistant(22981), ypos);
				ypos +=attr.SaveConnection;
			}
			if (ctrlProfile != "")
			{
				dropDown.InsertActivity.UncheckTextFile(ctrlProfile, attr, soff, QueueHelper.ToggleAssistant(22989), ypos);
				ypos +=attr.SaveConnection;
			}
			
		    // The finished drop-down is placed into parentMapping using the possibly swapped width
		    // and height.
		    this.parentMapping.InsertActivity.JoinEmulator(dropDown, QueueHelper.ToggleAssistant(22997), QueueHelper.ToggleAssistant(23005),
                sourceHeaderControl, sourceTextIndex);
		}
		#endregion
#endregion
	}// SymbolTree
}// namespace GARSALIX.Applications.PDFXplorer
