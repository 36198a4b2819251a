/*
 * Provides an EditorFactory variant that exposes one integer slot of its DeleteDomain array. Both
 * constructors fix windowAvailable to a SearchFile constant.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ProjectCollection : EditorFactory
	{
		public int FormatTextFile
		{
			get
			{
				var obj = DeleteDomain[QueueHelper.SearchFile(48373)] as PdfNumber;
				return (int)obj.EditPage;
			}
			set
			{
				// Values below the SearchFile(48377) value throw; a missing PdfNumber slot is
				// created before the value is assigned.
				if (value < QueueHelper.SearchFile(48377))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(340699), LineManager.ExtractControl(340720));
				}
				var obj = DeleteDomain[QueueHelper.SearchFile(48381)] as PdfNumber;
				if (obj == null)
				{
					obj = new PdfNumber();
					DeleteDomain[QueueHelper.SearchFile(48385)] = obj;
				}
				obj.EditPage = value;
			}
		}

		public ProjectCollection()
		{
			windowAvailable = (ActionFactory)QueueHelper.SearchFile(48389);
		}

		internal ProjectCollection(PdfArray keywordsID)
		{
			DeleteDomain = keywordsID;
			windowAvailable = (ActionFactory)QueueHelper.SearchFile(48393);
		}
	}
}
