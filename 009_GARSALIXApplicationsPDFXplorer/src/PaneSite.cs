/*
 * Exposes a numeric entry of the underlying PdfDictionary as an ActivityEventArgs value. When the
 * local entry holds a given constant, the value comes from the chain of dictionaries reached
 * through the userDataInitialized key.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PaneSite : GroupQueue	{
		#region extra streams
		public PaneSite() : base(){}
        #region Generate
		internal PaneSite( PdfDictionary blankImage, bool excerptTag)
			: base(blankImage, excerptTag)
		{ }
        #endregion
		#endregion

#region internal properties
		internal ProcessDesigner ClearQueue{get{return this.UnregisterActivator as ProcessDesigner;}}
#endregion
        
        #region public properties
        public ActivityEventArgs PublishSymbol
		{
            get
            { 
                PdfDictionary pageInfo = this.BuildAssistant[AspectSettings.userDataInitialized] as PdfDictionary;
                int val = this.BuildAssistant.ToggleMemory(AspectSettings.rootUrl, QueueHelper.SearchFile(23485));
                // Climbs one link per pass while the value still equals that constant; the walk
                // ends at a null or non-dictionary link.
                while (val == QueueHelper.SearchFile(23497) && pageInfo != null)
                {
                    val = pageInfo.ToggleMemory(AspectSettings.rootUrl, QueueHelper.SearchFile(23489));
                    // A dictionary that links to itself would make the loop endless, so the walk
                    // stops there.
                    if (pageInfo != pageInfo[AspectSettings.userDataInitialized])
                    {
                        pageInfo = pageInfo[AspectSettings.userDataInitialized] as PdfDictionary;
                    }
                    else
                        break;
                }
                // One resulting value is remapped before the cast.
                if (val == QueueHelper.SearchFile(23505))
                    val = QueueHelper.SearchFile(23509);
                return (ActivityEventArgs)val;
            }
			set
			{
				// Writes only when the effective value, inherited ones included, differs, so
				// assigning the current value leaves the dictionary untouched and skips
				// FormatRegistry.
				if (value != this.PublishSymbol)
				{
                    this.BuildAssistant[AspectSettings.rootUrl] = new PdfNumber((double)(int)value);
                    this.FormatRegistry(QueueHelper.SearchFile(23517) != 0);
				}
			}
		}
		#endregion
	}
}// namespace GARSALIX.Applications.PDFXplorer
