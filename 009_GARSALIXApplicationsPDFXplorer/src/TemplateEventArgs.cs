/*
 * Provides an EditorFactory variant that links an optional FileLayout into one array slot and
 * makes BuildFile relative to that layout.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class TemplateEventArgs : EditorFactory
	{
		private FileLayout uriSet;

		public FileLayout JoinStub
		{
			get
			{
				return uriSet;
			}
			set
			{
				if ((ReferenceEquals(uriSet, value) ? 1 : 0) == QueueHelper.SearchFile(48321))
				{
					uriSet = value;
					if (uriSet == null)
					{
						// Clearing the layout stores a PdfNull in the slot rather than removing
						// the slot.
						DeleteDomain[QueueHelper.SearchFile(48325)] = new PdfNull();
					}
					else
					{
						DeleteDomain[QueueHelper.SearchFile(48329)] = uriSet.GenerateView;
					}
				}
			}
		}

		public override double BuildFile
		{
			get
			{
				var num = base.BuildFile;
				if (JoinStub != null)
				{
					num = JoinStub.LoadConnection - num;
				}
				return num;
			}
			set
			{
				// The OpenStream mode decides how the value is split between base.BuildFile and
				// AttachView. AttachView is read first, so cases that do not touch it write it
				// back unchanged. For example, with mode 0 and LoadConnection 800, a value of 100
				// stores 700, and the getter returns 800 - 700 = 100.
				var num = QueueHelper.ToggleAssistant(48333);
				var num2 = AttachView;
				if (JoinStub != null)
				{
					var sizecondition = JoinStub.OpenStream;
					if (sizecondition <= QueueHelper.SearchFile(48341))
					{
						if (sizecondition == 0)
						{
							num = JoinStub.LoadConnection - value;
						}
						else if (sizecondition == QueueHelper.SearchFile(48345))
						{
							num2 = value;
							num = QueueHelper.ToggleAssistant(48357);
						}
					}
					else if (sizecondition == QueueHelper.SearchFile(48349))
					{
						num2 = JoinStub.ToggleMenu;
						num = value;
					}
					else if (sizecondition == QueueHelper.SearchFile(48353))
					{
						num = JoinStub.ToggleMenu;
						num2 = JoinStub.LoadConnection - value;
					}
				}
				else
				{
					num = value;
				}
				base.BuildFile = num;
				AttachView = num2;
			}
		}

		public TemplateEventArgs()
		{
			windowAvailable = (ActionFactory)QueueHelper.SearchFile(48365);
		}

		internal TemplateEventArgs(PdfArray keywordsID)
		{
			DeleteDomain = keywordsID;
			windowAvailable = (ActionFactory)QueueHelper.SearchFile(48369);
		}
	}
}
