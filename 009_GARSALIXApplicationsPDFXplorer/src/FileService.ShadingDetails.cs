/*
 * Builds a two-column property tree for one FileContext, and separately computes a bounding
 * rectangle over an array of points. SearchLine runs inside a BeginUnboundLoad/EndUnboundLoad pair
 * on rootVariable. It first adds a top-level node for the six CheckDeployment values, then a
 * properties node whose children depend on the runtime type of ReplaceFunction. Points stored on
 * the shading objects go through the parameter's CheckDeployment.TransformPoint and then the
 * control's own keywordsID field's CloseAssistant, and the tree shows both the original and the
 * resulting coordinates. SelectResource does not touch the tree and only reads the array it is
 * given.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DockManagerPaneStyle = GARSALIX.Applications.PDFXplorer.StoreStream;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class FileService : XtraUserControl
    {
    /// <summary>
    /// Each node is added through rootVariable.AppendNode with a two-element array (label, value),
    /// a parent node or null for the top level, and a third object that only some nodes receive.
    /// The returned IconCollection comes from the parameterless constructor, so it carries nothing
    /// computed here; the visible result of the call is the filled tree.
    /// </summary>
    private IconCollection SearchLine(FileContext keywordsID)
	{
		// Paired with EndUnboundLoad at the end so the nodes appended in between are loaded as one
		// batch; any new early return added to this method must still reach EndUnboundLoad.
		rootVariable.BeginUnboundLoad();
		string format = LineManager.ExtractControl(667040);
		// All six CheckDeployment components are formatted together into the summary text of the
		// top-level node; the same six are then repeated one per child node so each can be read on
		// its own.
		object[] formatArgs = new object[6];
		formatArgs[0] = keywordsID.CheckDeployment.A;
		formatArgs[1] = keywordsID.CheckDeployment.B;
		formatArgs[2] = keywordsID.CheckDeployment.C;
		formatArgs[3] = keywordsID.CheckDeployment.D;
		formatArgs[4] = keywordsID.CheckDeployment.E;
		formatArgs[5] = keywordsID.CheckDeployment.F;
		string text = string.Format(format, formatArgs);
		TreeListNode matrixNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(667200),
			text
		}, null, null);
		// Each child uses the same one-argument format string (349836) and hangs under matrixNode,
		// in the order A to F.
		TreeListNode buildFileNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(351658),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.A)
		}, matrixNode, null);
		TreeListNode deleteDomainNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(351661),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.B)
		}, matrixNode, null);
		TreeListNode deployEditorNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(351664),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.C)
		}, matrixNode, null);
		TreeListNode loadOutlineNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(349728),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.D)
		}, matrixNode, null);
		TreeListNode toggleBitmapNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(351667),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.E)
		}, matrixNode, null);
		TreeListNode increaseXmlFileNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(31272),
			string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.F)
		}, matrixNode, null);
		// ListActivity is shown only when it differs from the empty string, and a null value also
		// passes this test. This node is top-level and gets a third AppendNode argument, unlike
		// the CheckDeployment children.
		if (keywordsID.ChangeResource.ListActivity != "")
		{
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(667207),
				keywordsID.ChangeResource.ListActivity
			}, null, LineManager.ExtractControl(667254));
		}
		// propertiesNode groups everything that follows; its value column uses the same text
		// (513227) as the point group nodes below.
		TreeListNode propertiesNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(668147),
			LineManager.ExtractControl(513227)
		}, null, null);
		// AllocateTemplate goes into the value column as is, without string formatting, and this
		// node gets its own third argument.
		TreeListNode templateNode = rootVariable.AppendNode(new object[2]
		{
			LineManager.ExtractControl(667714),
			keywordsID.AllocateTemplate
		}, propertiesNode, LineManager.ExtractControl(348056));
		// Exactly one type branch runs, and its first child records which kind ReplaceFunction is.
		// The final else covers any other type, including a null ReplaceFunction, since an is test
		// returns false for null.
		if (keywordsID.ReplaceFunction is ResourceStream)
		{
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(2519),
				LineManager.ExtractControl(415632)
			}, propertiesNode, null);
		}
		else if (keywordsID.ReplaceFunction is DockingPaneSet)
		{
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(2519),
				LineManager.ExtractControl(668162)
			}, propertiesNode, null);
			DockingPaneSet dockingPaneSet = keywordsID.ReplaceFunction as DockingPaneSet;
			if (dockingPaneSet.ToggleBitmap != null)
			{
				double[] numbers = dockingPaneSet.ToggleBitmap.UncheckTextFile;
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				// A null array leaves the builder empty, and the node is still added with an empty
				// value.
				if (numbers != null)
				{
					// The loop start and step both come from QueueHelper.SearchFile, so a step
					// above one shows only every so-many element. Each picked value is formatted
					// with InvariantCulture, so the decimal separator does not follow the user's
					// culture.
					for (int i = QueueHelper.SearchFile(2667671); i < numbers.Length; i += QueueHelper.SearchFile(2667683))
					{
						stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), numbers[i]);
					}
				}
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668173),
					stringBuilder.ToString()
				}, propertiesNode, null);
			}
			if (dockingPaneSet.IncreaseXmlFile != null)
			{
				// Same listing as for ToggleBitmap above, with its own loop start and step keys.
				double[] numbers = dockingPaneSet.IncreaseXmlFile.UncheckTextFile;
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				if (numbers != null)
				{
					for (int i = QueueHelper.SearchFile(2667699); i < numbers.Length; i += QueueHelper.SearchFile(2667711))
					{
						stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), numbers[i]);
					}
				}
				TreeListNode increaseXmlFileValuesNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668196),
					stringBuilder.ToString()
				}, propertiesNode, null);
			}
			if (dockingPaneSet.DeleteDomain != null)
			{
				// The point is transformed through the parameter's CheckDeployment, while
				// CloseAssistant is called on the control's keywordsID field, not on the
				// FileContext parameter of the same name.
				PartitionCollection patternMask = keywordsID.CheckDeployment.TransformPoint(dockingPaneSet.DeleteDomain);
				PartitionCollection expression = this.keywordsID.CloseAssistant(patternMask);
				// The layout built from the transformed point is passed as the third argument to
				// both point subtrees, so the nodes for the original point also carry the
				// transformed coordinates.
				DockingPaneLayout layout = new DockingPaneLayout(expression);
				TreeListNode groupNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668215),
					LineManager.ExtractControl(513227)
				}, propertiesNode, null);
				// pointNode shows both coordinates on one line through the two-argument format
				// (668238), and its two children split them into SearchFile and RebuildToolbar.
				TreeListNode pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(417901),
					string.Format(LineManager.ExtractControl(668238), patternMask.SearchFile, patternMask.RebuildToolbar)
				}, groupNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), patternMask.SearchFile)
				}, pointNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), patternMask.RebuildToolbar)
				}, pointNode, layout);
				// pointNode is reused for the transformed point so the next two children attach to
				// the second subtree; the first subtree's nodes stay in the tree.
				pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(667025),
					string.Format(LineManager.ExtractControl(668238), expression.SearchFile, expression.RebuildToolbar)
				}, groupNode, layout);
				TreeListNode pointXNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), expression.SearchFile)
				}, pointNode, layout);
				TreeListNode pointYNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), expression.RebuildToolbar)
				}, pointNode, layout);
			}
			// DeployEditor gets the same group with original and transformed point subtrees as
			// DeleteDomain, differing only in the group label.
			if (dockingPaneSet.DeployEditor != null)
			{
				PartitionCollection patternMask = keywordsID.CheckDeployment.TransformPoint(dockingPaneSet.DeployEditor);
				PartitionCollection expression = this.keywordsID.CloseAssistant(patternMask);
				DockingPaneLayout layout = new DockingPaneLayout(expression);
				TreeListNode groupNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668291),
					LineManager.ExtractControl(513227)
				}, propertiesNode, null);
				TreeListNode pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(417901),
					string.Format(LineManager.ExtractControl(668238), patternMask.SearchFile, patternMask.RebuildToolbar)
				}, groupNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), patternMask.SearchFile)
				}, pointNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), patternMask.RebuildToolbar)
				}, pointNode, layout);
				pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(667025),
					string.Format(LineManager.ExtractControl(668238), expression.SearchFile, expression.RebuildToolbar)
				}, groupNode, layout);
				TreeListNode pointXNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), expression.SearchFile)
				}, pointNode, layout);
				TreeListNode pointYNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), expression.RebuildToolbar)
				}, pointNode, layout);
			}
		}
		else if (keywordsID.ReplaceFunction is ViewLoader)
		{
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(2519),
				LineManager.ExtractControl(668310)
			}, propertiesNode, null);
			ViewLoader viewLoader = keywordsID.ReplaceFunction as ViewLoader;
			// ToggleBitmap and IncreaseXmlFile are listed exactly as for DockingPaneSet, each with
			// its own loop start and step keys.
			if (viewLoader.ToggleBitmap != null)
			{
				double[] numbers = viewLoader.ToggleBitmap.UncheckTextFile;
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				if (numbers != null)
				{
					for (int i = QueueHelper.SearchFile(2667907); i < numbers.Length; i += QueueHelper.SearchFile(2667919))
					{
						stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), numbers[i]);
					}
				}
				TreeListNode toggleBitmapValuesNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668173),
					stringBuilder.ToString()
				}, propertiesNode, null);
			}
			if (viewLoader.IncreaseXmlFile != null)
			{
				double[] numbers = viewLoader.IncreaseXmlFile.UncheckTextFile;
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				if (numbers != null)
				{
					for (int i = QueueHelper.SearchFile(2667935); i < numbers.Length; i += QueueHelper.SearchFile(2667947))
					{
						stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), numbers[i]);
					}
				}
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668196),
					stringBuilder.ToString()
				}, propertiesNode, null);
			}
			if (viewLoader.ExitProject != null)
			{
				// ExitProject and ResolvePane are shown with the same two-subtree layout used for
				// DeleteDomain and DeployEditor.
				PartitionCollection patternMask = keywordsID.CheckDeployment.TransformPoint(viewLoader.ExitProject);
				PartitionCollection expression = this.keywordsID.CloseAssistant(patternMask);
				DockingPaneLayout layout = new DockingPaneLayout(expression);
				TreeListNode groupNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668323),
					LineManager.ExtractControl(513227)
				}, propertiesNode, null);
				TreeListNode pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(417901),
					string.Format(LineManager.ExtractControl(668238), patternMask.SearchFile, patternMask.RebuildToolbar)
				}, groupNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), patternMask.SearchFile)
				}, pointNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), patternMask.RebuildToolbar)
				}, pointNode, layout);
				pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(667025),
					string.Format(LineManager.ExtractControl(668238), expression.SearchFile, expression.RebuildToolbar)
				}, groupNode, layout);
				TreeListNode pointXNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), expression.SearchFile)
				}, pointNode, layout);
				TreeListNode pointYNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), expression.RebuildToolbar)
				}, pointNode, layout);
				// CheckBookmark is appended directly under propertiesNode, after the ExitProject
				// group, and only when ExitProject is non-null.
				TreeListNode checkBookmarkNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668362),
					string.Format(LineManager.ExtractControl(349836), viewLoader.CheckBookmark)
				}, propertiesNode, null);
			}
			if (viewLoader.ResolvePane != null)
			{
				PartitionCollection patternMask = keywordsID.CheckDeployment.TransformPoint(viewLoader.ResolvePane);
				PartitionCollection expression = this.keywordsID.CloseAssistant(patternMask);
				DockingPaneLayout layout = new DockingPaneLayout(expression);
				TreeListNode groupNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668401),
					LineManager.ExtractControl(513227)
				}, propertiesNode, null);
				TreeListNode pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(417901),
					string.Format(LineManager.ExtractControl(668238), patternMask.SearchFile, patternMask.RebuildToolbar)
				}, groupNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), patternMask.SearchFile)
				}, pointNode, layout);
				rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), patternMask.RebuildToolbar)
				}, pointNode, layout);
				pointNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(667025),
					string.Format(LineManager.ExtractControl(668238), expression.SearchFile, expression.RebuildToolbar)
				}, groupNode, layout);
				TreeListNode pointXNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(1311),
					string.Format(LineManager.ExtractControl(349836), expression.SearchFile)
				}, pointNode, layout);
				TreeListNode pointYNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(351525),
					string.Format(LineManager.ExtractControl(349836), expression.RebuildToolbar)
				}, pointNode, layout);
				// OpenOutline likewise sits under propertiesNode and is added only when
				// ResolvePane is non-null.
				TreeListNode openOutlineNode = rootVariable.AppendNode(new object[2]
				{
					LineManager.ExtractControl(668436),
					string.Format(LineManager.ExtractControl(349836), viewLoader.OpenOutline)
				}, propertiesNode, null);
			}
		}
		else
		{
			// For any other type only the type label is added, with no value lists or points.
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(2519),
				LineManager.ExtractControl(668471)
			}, propertiesNode, null);
		}
		// Runs after every type branch; ReplaceFunction is dereferenced here without an is test,
		// so it must be non-null by this point.
		if (keywordsID.ReplaceFunction.FormatTextFile != null)
		{
			string str = keywordsID.ReplaceFunction.FormatTextFile.ExitDevice.ToString();
			string value = null;
			// For these three StoreStream values the node shows BuildDevice instead of the enum
			// name and gets the 3031 text as its third argument. For every other value it shows
			// ExitDevice.ToString() with a null third argument.
			if (keywordsID.ReplaceFunction.FormatTextFile.ExitDevice == DockManagerPaneStyle.Default || keywordsID.ReplaceFunction.FormatTextFile.ExitDevice == DockManagerPaneStyle.ScrollPage || keywordsID.ReplaceFunction.FormatTextFile.ExitDevice == DockManagerPaneStyle.DefaultMultilineText)
			{
				value = LineManager.ExtractControl(3031);
				str = keywordsID.ReplaceFunction.FormatTextFile.BuildDevice;
			}
			rootVariable.AppendNode(new object[2]
			{
				LineManager.ExtractControl(416644),
				str
			}, propertiesNode, value);
		}
		// Closes the batch opened at the start, after the last possible append.
		rootVariable.EndUnboundLoad();
		return new IconCollection();
	}

	/// <summary>
	/// Computes the axis-aligned bounding rectangle of the points, using SearchFile as X and
	/// RebuildToolbar as Y, and returns it as IconCollection(x, y, width, height). The array must
	/// be non-null because its Length is read. An empty array, or a start index past its end,
	/// returns a rectangle built from the starting values alone.
	/// </summary>
	private IconCollection SelectResource(PartitionCollection[] keywordsID)
	{
		// The four starting values come from QueueHelper.ToggleAssistant; a point moves a bound
		// only when it lies beyond the current value.
		double minX = QueueHelper.ToggleAssistant(2668199);
		double maxX = QueueHelper.ToggleAssistant(2668207);
		double minY = QueueHelper.ToggleAssistant(2668215);
		double maxY = QueueHelper.ToggleAssistant(2668223);
		// The four checks are separate ifs, not else-if, so one point can update both the minimum
		// and the maximum of an axis.
		for (int i = QueueHelper.SearchFile(2668231); i < keywordsID.Length; i += QueueHelper.SearchFile(2668235))
		{
			if (keywordsID[i].SearchFile < minX)
			{
				minX = keywordsID[i].SearchFile;
			}
			if (keywordsID[i].SearchFile > maxX)
			{
				maxX = keywordsID[i].SearchFile;
			}
			if (keywordsID[i].RebuildToolbar < minY)
			{
				minY = keywordsID[i].RebuildToolbar;
			}
			if (keywordsID[i].RebuildToolbar > maxY)
			{
				maxY = keywordsID[i].RebuildToolbar;
			}
		}
		// Width and height are max minus min. With points (2, 5) and (7, 1), and starting values
		// that both points go past, minX 2, maxX 7, minY 1 and maxY 5 give IconCollection(2, 1, 5,
		// 4).
		return new IconCollection(minX, minY, maxX - minX, maxY - minY);
	}
    }
}
