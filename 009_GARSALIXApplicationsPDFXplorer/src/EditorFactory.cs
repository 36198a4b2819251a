/*
 * Serves as the base for ImageFactory wrappers whose DeleteDomain array holds a name that selects
 * a PluginStack kind, and that kind decides which array slots the numeric properties use.
 * ListActivity derives the kind from the name. Setting it rewrites the name and calls OpenOutline
 * to pad or trim the array to the length the new kind needs. Each numeric getter falls back to a
 * ToggleAssistant default when the current kind has no slot for it, and each setter then does
 * nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class EditorFactory : ImageFactory
	{
		public EditorFactory()
		{
		}

		public PluginStack ListActivity
		{
			get
			{
				// This default kind is returned when the slot holds no GroupEditor or when its
				// text matches none of the eight names compared below.
				var result = (PluginStack)QueueHelper.SearchFile(48045);
				if (DeleteDomain[QueueHelper.SearchFile(48049)] is GroupEditor groupEditor)
				{
					string text = groupEditor.EditPage;
					if (text == LineManager.ExtractControl(340611))
					{
						result = (PluginStack)QueueHelper.SearchFile(48053);
					}
					else if (text == LineManager.ExtractControl(340620))
					{
						result = (PluginStack)QueueHelper.SearchFile(48057);
					}
					else if (text == LineManager.ExtractControl(340629))
					{
						result = (PluginStack)QueueHelper.SearchFile(48061);
					}
					else if (text == LineManager.ExtractControl(340640))
					{
						result = (PluginStack)QueueHelper.SearchFile(48065);
					}
					else if (text == LineManager.ExtractControl(340651))
					{
						result = (PluginStack)QueueHelper.SearchFile(48069);
					}
					else if (text == LineManager.ExtractControl(340662))
					{
						result = (PluginStack)QueueHelper.SearchFile(48073);
					}
					else if (text == LineManager.ExtractControl(340673))
					{
						result = (PluginStack)QueueHelper.SearchFile(48077);
					}
					else if (text == LineManager.ExtractControl(340686))
					{
						result = (PluginStack)QueueHelper.SearchFile(48081);
					}
				}
				return result;
			}
			set
			{
				// Acts only when the equality result, as 0 or 1, equals the SearchFile(48085)
				// value; the stored name is the ExtractControl(2002) prefix followed by the enum
				// name.
				if ((value == ListActivity ? 1 : 0) == QueueHelper.SearchFile(48085))
				{
					DeleteDomain[QueueHelper.SearchFile(48089)] = new GroupEditor(LineManager.ExtractControl(2002) + value);
					// This call must follow the write above, because OpenOutline reads
					// ListActivity, which parses the name just stored, to size the array.
					OpenOutline();
				}
			}
		}

		public virtual double BuildFile
		{
			get
			{
				var result = QueueHelper.ToggleAssistant(48093);
				// The firstCategory and urlCollection kinds share one slot; any other kind keeps
				// the default.
				switch (ListActivity)
				{
					case PluginStack.keywordsID:
						result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48101));
						break;
					case PluginStack.firstCategory:
					case PluginStack.urlCollection:
						result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48105));
						break;
					case PluginStack.previousLock:
						result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48109));
						break;
				}
				return result;
			}
			set
			{
				switch (ListActivity)
				{
					case PluginStack.keywordsID:
						DeleteDomain[QueueHelper.SearchFile(48113)] = new PdfNumber(value);
						break;
					case PluginStack.firstCategory:
					case PluginStack.urlCollection:
						DeleteDomain[QueueHelper.SearchFile(48117)] = new PdfNumber(value);
						break;
					case PluginStack.previousLock:
						DeleteDomain[QueueHelper.SearchFile(48121)] = new PdfNumber(value);
						break;
				}
			}
		}

		public double AttachView
		{
			get
			{
				var result = QueueHelper.ToggleAssistant(48125);
				var kind = (int)ListActivity;
				// The unsigned cast turns the middle test into a range check: kind minus the
				// SearchFile(48133) value wraps to a huge number when kind is below it, so the
				// test holds only from that value up to that value plus SearchFile(48137).
				if (kind == 0 || (uint)(kind - QueueHelper.SearchFile(48133)) <= (uint)QueueHelper.SearchFile(48137) || kind == QueueHelper.SearchFile(48141))
				{
					result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48145));
				}
				return result;
			}
			set
			{
				var kind = (int)ListActivity;
				if (kind == 0 || (uint)(kind - QueueHelper.SearchFile(48149)) <= (uint)QueueHelper.SearchFile(48153) || kind == QueueHelper.SearchFile(48157))
				{
					DeleteDomain[QueueHelper.SearchFile(48161)] = new PdfNumber(value);
				}
			}
		}

		public double ExitProject
		{
			get
			{
				var result = QueueHelper.ToggleAssistant(48165);
				if ((int)ListActivity == QueueHelper.SearchFile(48173))
				{
					result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48177));
				}
				return result;
			}
			set
			{
				if ((int)ListActivity == QueueHelper.SearchFile(48181))
				{
					DeleteDomain[QueueHelper.SearchFile(48185)] = new PdfNumber(value);
				}
			}
		}

		public double CheckBookmark
		{
			get
			{
				var result = QueueHelper.ToggleAssistant(48189);
				if ((int)ListActivity == QueueHelper.SearchFile(48197))
				{
					result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48201));
				}
				return result;
			}
			set
			{
				if ((int)ListActivity == QueueHelper.SearchFile(48205))
				{
					DeleteDomain[QueueHelper.SearchFile(48209)] = new PdfNumber(value);
				}
			}
		}

		public double ResolvePane
		{
			get
			{
				var result = QueueHelper.ToggleAssistant(48213);
				if (ListActivity == 0)
				{
					result = DeleteDomain.OrderTreeNode(QueueHelper.SearchFile(48221));
				}
				// On read the stored number is multiplied by the ToggleAssistant(48225) factor,
				// and the setter divides by the ToggleAssistant(48253) factor, so a round trip
				// returns the same value when the two factors match.
				return result * QueueHelper.ToggleAssistant(48225);
			}
			set
			{
				// Values below the ToggleAssistant(48233) threshold are replaced by
				// ToggleAssistant(48241) before being stored.
				if (value < QueueHelper.ToggleAssistant(48233))
				{
					value = QueueHelper.ToggleAssistant(48241);
				}
				if (ListActivity == 0)
				{
					DeleteDomain[QueueHelper.SearchFile(48249)] = new PdfNumber(value / QueueHelper.ToggleAssistant(48253));
				}
			}
		}

		/// <summary>
		/// Brings the array length within the bounds of the current kind. While the array is too
		/// long it removes the element at JoinTextFile minus a constant, and while it is too short
		/// it appends PdfNumber defaults. Kinds with no case leave the array as it is.
		/// </summary>
		private void OpenOutline()
		{
			switch (ListActivity)
			{
				case PluginStack.keywordsID:
					while (DeleteDomain.JoinTextFile > QueueHelper.SearchFile(48265))
					{
						DeleteDomain.DisposeDockingPane(DeleteDomain.JoinTextFile - QueueHelper.SearchFile(48261));
					}
					while (DeleteDomain.JoinTextFile < QueueHelper.SearchFile(48277))
					{
						DeleteDomain.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(48269)));
					}
					break;
				case PluginStack.windowAvailable:
				case PluginStack.uriSet:
					while (DeleteDomain.JoinTextFile > QueueHelper.SearchFile(48285))
					{
						DeleteDomain.DisposeDockingPane(DeleteDomain.JoinTextFile - QueueHelper.SearchFile(48281));
					}
					break;
				case PluginStack.firstCategory:
				case PluginStack.lastHandler:
				case PluginStack.urlCollection:
				case PluginStack.urlLength:
					while (DeleteDomain.JoinTextFile > QueueHelper.SearchFile(48293))
					{
						DeleteDomain.DisposeDockingPane(DeleteDomain.JoinTextFile - QueueHelper.SearchFile(48289));
					}
					while (DeleteDomain.JoinTextFile < QueueHelper.SearchFile(48305))
					{
						DeleteDomain.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(48297)));
					}
					break;
				case PluginStack.previousLock:
					while (DeleteDomain.JoinTextFile < QueueHelper.SearchFile(48317))
					{
						DeleteDomain.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(48309)));
					}
					break;
			}
		}
	}
}
