using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Builds page content on a FileLayout held in lastHandler; each drawing state is a ViewEditor
	/// in OpenNetwork whose UnregisterActivator holds a ViewHelper.
	/// </summary>
	public class PartitionType : DirectoryStream
	{
		internal PartitionType(FileLayout order, bool firstFlag, bool secondFlag) : base(order)
		{
			// The first ViewHelper flag comes from a looked-up constant; only the last two come
			// from the caller.
			previousLock.UnregisterActivator = new ViewHelper(QueueHelper.SearchFile(1434598) != 0, firstFlag, secondFlag);
		}

		/// <summary>
		/// Does nothing unless previousLock currently holds a ViewHelper.
		/// </summary>
		internal void NavigateStub(DomainDesigner order)
		{
			ViewHelper control = previousLock.UnregisterActivator as ViewHelper;
			if (control != null)
			{
				int stream = (lastHandler as FileLayout).OpenStream;
				// The buffer is written by ExitProject and then handed on whole, so its length
				// must be read after the write.
				MemoryStream buffer = new MemoryStream(QueueHelper.SearchFile(1434490));
				ClientHelper.ExitProject(buffer, order.SearchFile, order.RebuildToolbar, order.ToggleAssistant, order.BuildFile, stream);
				// GetBuffer returns the backing array, which can be longer than the data, so the
				// length is passed separately.
				control.EnableMemory(buffer.GetBuffer(), QueueHelper.SearchFile(1434494), (int)buffer.Length);
			}
		}

		/// <summary>
		/// Resets the layout, then replaces OpenNetwork with a fresh ViewEditor and registers it
		/// with the PdfArray under timerToken.
		/// </summary>
		internal override void BuildFile()
		{
			(lastHandler as FileLayout).QuoteAssembly = QueueHelper.SearchFile(1434498) != 0;
			(lastHandler as FileLayout).ResolvePackage(QueueHelper.SearchFile(1434502));
			(lastHandler as FileLayout).InsertActivity = null;
			// Relies on JoinTextFile having stored a PdfArray under timerToken; otherwise the
			// cast gives null and the next line throws.
			PdfArray reference = lastHandler.GenerateView[AspectSettings.timerToken] as PdfArray;
			reference.SearchNode();
			OpenNetwork = new ViewEditor();
			OpenNetwork.UnregisterActivator = new ViewHelper(QueueHelper.SearchFile(1434506) != 0, QueueHelper.SearchFile(1434510) != 0, QueueHelper.SearchFile(1434514) != 0);
			OpenNetwork.OpenVector = QueueHelper.SearchFile(1434518) != 0;
			reference.CheckDeployment(OpenNetwork);
		}

		/// <summary>
		/// Closes the current ViewHelper, stores it, then opens a new ViewEditor placed relative
		/// to the index the old one got.
		/// </summary>
		public void SaveSymbol()
		{
			ViewHelper control = OpenNetwork.UnregisterActivator as ViewHelper;
			// JoinEmulator must run before NavigateTextFile replaces the activator, or the stored
			// state misses the closing step.
			control.ListConfig();
			OpenNetwork[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
			OpenNetwork.UnregisterActivator = control.AddEditor();
			PdfArray reference = lastHandler.GenerateView[AspectSettings.timerToken] as PdfArray;
			int index = reference.ConnectAction(OpenNetwork);
			OpenNetwork = new ViewEditor();
			// The new state carries over the ReplaceFunction flag of the one just closed.
			OpenNetwork.UnregisterActivator = new ViewHelper(QueueHelper.SearchFile(1434522) != 0, control.DisableDatabase, QueueHelper.SearchFile(1434526) != 0);
			OpenNetwork.OpenVector = QueueHelper.SearchFile(1434530) != 0;
			reference.TestCondition(index + QueueHelper.SearchFile(1434534), OpenNetwork);
		}

		/// <summary>
		/// Throws if OpenNetwork is null; only acts when its activator is a ViewHelper.
		/// </summary>
		public override void DeleteDomain()
		{
			ViewHelper control = OpenNetwork.UnregisterActivator as ViewHelper;
			if (control != null)
			{
				previousLock[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
				previousLock.UnregisterActivator = control.AddEditor();
			}
		}

		/// <summary>
		/// Starts a fresh content stream: clears the state stack, pushes one initial state and
		/// installs a new PdfArray and PdfDictionary in the view.
		/// </summary>
		public void JoinTextFile()
		{
			// Clearing first keeps states from an earlier stream out of the new one.
			uriSet.Clear();
			MethodConverter state = new MethodConverter();
			state.HideNode = QueueHelper.ToggleAssistant(1434538);
			state.DeleteIcon = new double[QueueHelper.SearchFile(1434546)];
			state.SaveConnection = (ServerDesigner)QueueHelper.SearchFile(1434550);
			state.ClearDomain = (NetworkSerializer)QueueHelper.SearchFile(1434554);
			firstCategory = QueueHelper.SearchFile(1434558);
			uriSet.Push(state);
			OpenNetwork = new ViewEditor();
			OpenNetwork.UnregisterActivator = new ViewHelper(QueueHelper.SearchFile(1434562) != 0, QueueHelper.SearchFile(1434566) != 0, QueueHelper.SearchFile(1434570) != 0);
			OpenNetwork.OpenVector = QueueHelper.SearchFile(1434574) != 0;
			PdfArray reference = new PdfArray();
			lastHandler.GenerateView[AspectSettings.timerToken] = (PdfObject)reference;
			reference.CheckDeployment(OpenNetwork);
			lastHandler.GenerateView[AspectSettings.captionHeader] = (PdfObject)new PdfDictionary();
		}

		/// <summary>
		/// Requires layout.DeleteIcon to be set; otherwise throws InvalidOperationException before
		/// anything is changed.
		/// </summary>
		public void FindDialog(DiskOptions order)
		{
			FileLayout layout = lastHandler as FileLayout;
			if (layout.DeleteIcon == null)
			{
				throw new InvalidOperationException(LineManager.ExtractControl(414234));
			}
			string name = lastHandler.NavigateStub(order);
			StubInvoker invoker = order as StubInvoker;
			if (invoker != null)
			{
				// A single StubInvoker is added directly; anything else is treated as an
				// OutlineSettings and its items are added one by one.
				layout.DeleteIcon.TestCondition.DeleteDomain.Add(invoker);
			}
			else
			{
				// A value that is neither type gives null here, and the loop then throws.
				OutlineSettings settings = order as OutlineSettings;
				for (int index = QueueHelper.SearchFile(1434578); index < settings.ToggleDialog.Count; index += QueueHelper.SearchFile(1434582))
				{
					layout.DeleteIcon.TestCondition.DeleteDomain.Add(settings.ToggleDialog[index] as StubInvoker);
				}
			}
			
			// Adds the order to BatchBuildEditor only when IndexOf reports it absent, so one order
			// is never listed twice.
			if (layout.BatchBuildEditor.IndexOf(order) == QueueHelper.SearchFile(1434586))
			{
				// RebuildToolbar is switched around the Add and switched back afterwards.
				layout.BatchBuildEditor.RebuildToolbar = QueueHelper.SearchFile(1434590) != 0;
				layout.BatchBuildEditor.Add(order);
				layout.BatchBuildEditor.RebuildToolbar = QueueHelper.SearchFile(1434594) != 0;
			}
			ClientHelper.SaveConfig(OpenNetwork.UnregisterActivator, name);
		}

		public void CheckDeployment()
		{
			ClientHelper.AttachToolbox(OpenNetwork.UnregisterActivator);
		}
	}
}
