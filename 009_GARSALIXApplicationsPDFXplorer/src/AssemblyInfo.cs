using System;
using GARSALIX.Applications.PDFXplorer.Util;

namespace GARSALIX.Applications.PDFXplorer
{
	class AssemblyInfo : PaneManager
	{
		/// <summary>
		///    Initialize a new instance of the AssemblyInfo class.
		/// </summary>
		public AssemblyInfo()
		{
		}

		public	bool ExtractControl(IconProvider keywordsID, ReferenceContext windowAvailable, AddinScope firstCategory)
		{
			AddinLoader prevProvider = (AddinLoader)keywordsID.AllocateNode;

			if ((prevProvider.ToggleDialog ? 1 : 0) == QueueHelper.SearchFile(1526513))
				return QueueHelper.SearchFile(1526517) != 0;
			
			Int32 lastSource = firstCategory.UncheckTextFile;
			PcitureHelper[] auxDisplay = firstCategory.NavigateAssembly;
			
			for (Int32 state = QueueHelper.SearchFile(1526521); state < lastSource; state += QueueHelper.SearchFile(1526541)) 
			{
				if (auxDisplay[state].AllocateView())
				{
					Int32 adminMode = auxDisplay[state].DisposeDockingPane();
					auxDisplay[state].SaveComponent = (Byte)((adminMode % QueueHelper.SearchFile(1526525) == 0) ? QueueHelper.SearchFile(1526529) : QueueHelper.SearchFile(1526533));
					firstCategory.pathCollection |= QueueHelper.SearchFile(1526537);
				}
			}

			return QueueHelper.SearchFile(1526545) != 0;		
		}
	}
}
