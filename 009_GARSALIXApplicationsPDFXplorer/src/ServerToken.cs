/*
 * Builds and fills ReferenceAttribute objects from a ConnectionList of keyed entries.
 * ExtractControl and ToggleBitmap first resolve an editor through StoreInvoker.ResolvePane, then
 * run DeleteDomain and DeployEditor on the result, in that order. DeleteDomain picks one
 * ConnectionInfo from the editor's BatchBuildPciture and settles five name slots with a ushort
 * value per slot. It writes these into the editor's ReplaceFile and the attribute's SearchLine.
 * DeployEditor then fills DisconnectBitmap, either as index/index/width triples scaled by a factor
 * (72 by default) or through WindowQueue.IncreaseDialog using the names DeleteDomain stored.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class ServerToken
	{
		public ServerToken() { }

#region               Service methods
		/// <summary>
		/// Returns null when the resolved form has no editor, so callers must check the result;
		/// otherwise the attribute comes back with slot names, values and DisconnectBitmap filled.
		/// </summary>
		internal static ReferenceAttribute ExtractControl(ConnectionList keywordsID, ViewManager windowAvailable)
		{
			string factoriesTable = keywordsID.BuildEmulator(AspectSettings.rootOptions, "");
			string disposedDelegate = keywordsID.BuildEmulator(AspectSettings.logDisposed, "");
			// True when the currentNode entry is absent or not a ConnectionList; in the path
			// without nextName it becomes the last ResolvePane argument through ToggleDialog.
			bool aggregatedDataView = (keywordsID[AspectSettings.currentNode] as ConnectionList) == null;
			ReferenceAttribute mergeManager = new ReferenceAttribute();

			ConnectionList reversedRecord = keywordsID[AspectSettings.nextName] as ConnectionList;
			// A nextName sub-list sends the work to RebuildToolbar; otherwise the editor is
			// resolved by name alone through ToggleDialog.
			if (reversedRecord != null) {
				RebuildToolbar(mergeManager, reversedRecord, factoriesTable, disposedDelegate, false, windowAvailable);
			} else {
				// This one looked-up name forces the flag to false even when currentNode is not a
				// ConnectionList.
				if (factoriesTable == LineManager.ExtractControl(357586))
					aggregatedDataView = false;

				ToggleDialog(mergeManager, factoriesTable, false, aggregatedDataView);
			}

			if (mergeManager.IncreaseForm.DeployEditor == null)
				return null;

			// DeleteDomain must run before DeployEditor, because the fallback branch of
			// DeployEditor reads the ReplaceFile array that DeleteDomain stores.
			DeleteDomain(mergeManager, keywordsID);
			DeployEditor(mergeManager, keywordsID);

			return mergeManager;
		}

		/// <summary>
		/// Resolves an editor from a name with no stream and copies the editor's ExitTextFile into
		/// JoinStub, whose bit of value 4 DeleteDomain tests later.
		/// </summary>
		private static void ToggleDialog(ReferenceAttribute keywordsID, string windowAvailable, bool firstCategory, bool lastHandler)
		{
			keywordsID.SaveComponent = false;

			keywordsID.IncreaseForm = StoreInvoker.ResolvePane(null, "", windowAvailable, 0, false, false, lastHandler);

			if (keywordsID.IncreaseForm.DeployEditor != null)
				keywordsID.JoinStub = keywordsID.IncreaseForm.DeployEditor.ExitTextFile;
		}

		/// <summary>
		/// Unlike ToggleDialog, passes firstCategory as the second ResolvePane argument with the
		/// fifth set to true, and leaves JoinStub unchanged.
		/// </summary>
		private static void ToggleAssistant(ReferenceAttribute keywordsID, string windowAvailable, string firstCategory, bool lastHandler, bool previousLock)
		{
			keywordsID.SaveComponent = false;
			keywordsID.IncreaseForm = StoreInvoker.ResolvePane(null, firstCategory, windowAvailable, 0, true, previousLock, false);
		}

		/// <summary>
		/// Reads the ViewEditor's logDisposed entry, falling back to the given firstCategory, and
		/// resolves from the editor's Enable stream; SaveComponent becomes true and this overload's
		/// previousLock travels on as uriSet.
		/// </summary>
		private static bool BuildFile(ReferenceAttribute keywordsID, string windowAvailable, string firstCategory, ViewEditor lastHandler, bool previousLock)
		{
			firstCategory = lastHandler.BuildEmulator(AspectSettings.logDisposed, firstCategory);
			System.IO.Stream detectedUri = lastHandler.Enable;

			return BuildFile(keywordsID, windowAvailable, firstCategory, detectedUri, true, previousLock);
		}

		private static bool BuildFile(ReferenceAttribute keywordsID, string windowAvailable, string firstCategory, System.IO.Stream lastHandler, bool previousLock, bool uriSet)
		{
			// The position is saved and restored around ResolvePane, so the caller's stream ends
			// where it started however far the call moves it.
			long streamPosition = lastHandler.Position;

			keywordsID.SaveComponent = previousLock;
			keywordsID.IncreaseForm = StoreInvoker.ResolvePane(lastHandler, firstCategory, windowAvailable, 0, false, uriSet, false);

			lastHandler.Position = streamPosition;

			// False only when ResolvePane returned null; a form whose DeployEditor is null still
			// counts as success.
			return keywordsID.IncreaseForm != null;
		}

		private static void DeleteDomain(ReferenceAttribute keywordsID, ConnectionList windowAvailable)
		{
			ControlStream deployEditor = keywordsID.IncreaseForm.DeployEditor;

			int templateIndex = 0;
			// True when the bit of value 4 in JoinStub is clear: JoinStub 6 gives false, JoinStub
			// 3 gives true. It gates the Title cases and the fixed default name lists below.
			bool cleanLevel = (keywordsID.JoinStub & 4) == 0;
			ConnectionInfo selectedInfo = null;

			// Entry 0 is the fallback choice; the loop from index 1 replaces it with each later
			// entry that matches, so the last match wins.
			if (deployEditor.BatchBuildPciture != null && deployEditor.BatchBuildPciture.Length > 0)
				selectedInfo = deployEditor.BatchBuildPciture[0];

			ConditionScope currentOption = deployEditor.ExitMenuItem;
			if (deployEditor.BatchBuildPciture != null)
			{
				templateIndex = 1;
				for (; templateIndex < deployEditor.BatchBuildPciture.Length; ++templateIndex)
				{
					ConnectionInfo iterationInfo = deployEditor.BatchBuildPciture[templateIndex];

					// For Word, a Title entry or a Normal entry with Arial qualifies.
					if (currentOption == ConditionScope.Word)
					{
						if (iterationInfo.ConnectFile == SectionType.Title)
						{
							selectedInfo = iterationInfo;
						}
						else if (iterationInfo.ConnectFile == SectionType.Normal && iterationInfo.SaveTextFile == DataProfile.Arial)
						{
							selectedInfo = iterationInfo;
						}
					}
					else if (currentOption == ConditionScope.Byte)
					{
						// For Byte, Normal entries with BoldArial or ItalicArial qualify, and
						// Title entries with Arial only while cleanLevel is true; any other
						// ExitMenuItem keeps entry 0.
						if (iterationInfo.ConnectFile == SectionType.Normal && iterationInfo.SaveTextFile == DataProfile.BoldArial)
						{
							selectedInfo = iterationInfo;
						}
						else if (iterationInfo.ConnectFile == SectionType.Normal && iterationInfo.SaveTextFile == DataProfile.ItalicArial)
						{
							selectedInfo = iterationInfo;
						}
						else if ((cleanLevel && iterationInfo.ConnectFile == SectionType.Title) && iterationInfo.SaveTextFile == DataProfile.Arial)
						{
							selectedInfo = iterationInfo;
						}
					}
				}
			}
			if (selectedInfo != null)
				deployEditor.ResolvePackage = selectedInfo;

			// maximumIndex is the next slot to fill from the firstData list; matchedLines starts
			// as five nulls, which the final loop replaces with earlier or default names.
			int maximumIndex = 0;
			ushort[] obtainedValues = new ushort[5];
			string[] matchedLines = new string[5];

			// Names come first from a GroupEditor at currentNode; when currentNode is a sub-list,
			// from its fontLength GroupEditor or a fixed list, plus per-slot overrides from
			// firstData; otherwise from the editor's own list or fixed lists chosen by
			// SaveComponent, cleanLevel and NavigateProcess.
			GroupEditor assignedEditor = windowAvailable[AspectSettings.currentNode] as GroupEditor;
			if (assignedEditor != null)
			{
				matchedLines = VectorProvider.DeleteDomain(assignedEditor.EditPage);
			}
			else
			{
				ConnectionList loadedList = windowAvailable[AspectSettings.currentNode] as ConnectionList;
				if (loadedList != null)
				{
					GroupEditor parentEditor = loadedList[AspectSettings.fontLength] as GroupEditor;
					if (parentEditor != null)
					{
						matchedLines = VectorProvider.DeleteDomain(parentEditor.EditPage);
					}
					else if (keywordsID.SaveComponent || cleanLevel == false)
					{
						matchedLines = VectorProvider.DeleteDomain(LineManager.ExtractControl(357479));
					}

					ReferenceType ownedCollection = loadedList[AspectSettings.firstData] as ReferenceType;
					if (ownedCollection != null)
					{
						templateIndex = 0;
						// ImageLoader entries move the slot cursor and GroupEditor entries fill
						// the slot and advance it: ImageLoader 2 then two GroupEditors fill slots
						// 2 and 3. Out-of-range cursors and empty texts are skipped.
						for (; templateIndex < ownedCollection.JoinTextFile; ++templateIndex)
						{
							ImageLoader loadedImage = ownedCollection[templateIndex] as ImageLoader;
							if (loadedImage != null)
								maximumIndex = (int)loadedImage.EditPage;

							GroupEditor currentEditor = ownedCollection[templateIndex] as GroupEditor;
							if (currentEditor != null && maximumIndex >= 0 && maximumIndex < matchedLines.Length)
							{
								if (currentEditor.EditPage.Length > 0)
									matchedLines[maximumIndex++] = currentEditor.EditPage.Substring(0);
							}
						}
					}
				}
				else if (keywordsID.SaveComponent && deployEditor.ExitMenuItem == ConditionScope.Byte)
				{
					matchedLines = (deployEditor as OptionsEventArgs).ReplaceFile;
				}
				else if (keywordsID.SaveComponent || cleanLevel == false)
				{
					matchedLines = VectorProvider.DeleteDomain(LineManager.ExtractControl(357479));
				}
				else if (keywordsID.IncreaseForm.DeployEditor.NavigateProcess == LineManager.ExtractControl(362106))
				{
					matchedLines = VectorProvider.DeleteDomain(LineManager.ExtractControl(349017));
				}
				else if (keywordsID.IncreaseForm.DeployEditor.NavigateProcess == LineManager.ExtractControl(362119))
				{
					matchedLines = VectorProvider.DeleteDomain(LineManager.ExtractControl(357586));
				}
			}

			// Cloned so the fallback at the end still sees the old names if matchedLines is the
			// same array and gets written in place.
			string[] earlierLines = deployEditor.ReplaceFile == null ? null : (string[])deployEditor.ReplaceFile.Clone();
			deployEditor.ReplaceFile = matchedLines;

			// Each slot starts with TestConfig of its own index, which the option-specific lookups
			// below may overwrite; the (ushort) cast keeps only the low 16 bits.
			templateIndex = 0;
			for (; templateIndex < 5; ++templateIndex)
				obtainedValues[templateIndex] = (ushort)deployEditor.TestConfig(templateIndex);

			// The logDisposed name can override the option taken from ExitMenuItem, partly by the
			// editor's runtime type; with no matching name the original option stays.
			string conversionId = windowAvailable.BuildEmulator(AspectSettings.logDisposed, "");
			if (conversionId == LineManager.ExtractControl(20919))
			{
				currentOption = ConditionScope.Word;
				if (deployEditor is TreeNodeToken)
					currentOption = ((TreeNodeToken)deployEditor).ReplaceGroup;
				if (deployEditor is ActivitySettings)
					currentOption = ConditionScope.Byte;
			}
			else if (conversionId == LineManager.ExtractControl(348954))
			{
				currentOption = ConditionScope.Word;
				if (deployEditor is TreeNodeToken)
					currentOption = ((TreeNodeToken)deployEditor).ReplaceGroup;
				if (deployEditor is ActivitySettings)
					currentOption = ConditionScope.Byte;
			}
			else if (conversionId == LineManager.ExtractControl(21031))
			{
				if (deployEditor is WindowQueue || deployEditor is AddinToken)
					currentOption = ConditionScope.Byte;
				else if (deployEditor is TreeNodeToken)
					currentOption = ((TreeNodeToken)deployEditor).ReplaceGroup;
				else
					currentOption = ConditionScope.Word;
			}
			else if (conversionId == LineManager.ExtractControl(21182))
			{
				currentOption = ConditionScope.Word;
			}
			else if (conversionId == LineManager.ExtractControl(21050))
			{
				currentOption = ConditionScope.Word;
			}

			// Word looks each named slot up with CheckPlugin.
			if (currentOption == ConditionScope.Word)
			{
				templateIndex = 0;
				for (; templateIndex < 5; ++templateIndex)
				{
					if (matchedLines[templateIndex] != null)
					{
						obtainedValues[templateIndex] = (ushort)deployEditor.CheckPlugin(matchedLines[templateIndex]);
					}
				}
			}
			else if (currentOption == ConditionScope.Byte)
			{
				// With cleanLevel false and a Title choice, a name found by BitmapQueue.SearchFile
				// takes TestConfig of that index, and a name not found (-1) gets 100.
				if (!cleanLevel && deployEditor.ResolvePackage != null && deployEditor.ResolvePackage.ConnectFile == SectionType.Title)
				{
					templateIndex = 0;
					for (; templateIndex < 5; ++templateIndex)
					{
						if (matchedLines[templateIndex] != null)
						{
							int lookupValue = BitmapQueue.SearchFile(matchedLines[templateIndex]);

							if (lookupValue == -1)
								obtainedValues[templateIndex] = (ushort)100;
							else
								obtainedValues[templateIndex] = (ushort)deployEditor.TestConfig(lookupValue);
						}
					}
				}
				else if (!cleanLevel && deployEditor.ResolvePackage != null && deployEditor.ResolvePackage.ConnectFile == SectionType.Xutil)
				{
					templateIndex = 0;
					for (; templateIndex < 5; ++templateIndex)
					{
						if (matchedLines[templateIndex] != null)
						{
							// IndexOf gives -1 when the name is missing; index 0 is treated the
							// same way, so both fall back to CheckPlugin.
							maximumIndex = Array.IndexOf(VectorProvider.firstCategory, matchedLines[templateIndex]);
							if (maximumIndex <= 0)
							{
								obtainedValues[templateIndex] = (ushort)deployEditor.CheckPlugin(matchedLines[templateIndex]);
							}
							else
							{
								obtainedValues[templateIndex] = (ushort)deployEditor.TestConfig(maximumIndex);
							}
						}
					}
				}
				else if (deployEditor.ResolvePackage != null && deployEditor.ResolvePackage.Encoding == Encoding.Unicode)
				{
					templateIndex = 0;
					for (; templateIndex < 5; ++templateIndex)
					{
						if (matchedLines[templateIndex] != null)
						{
							obtainedValues[templateIndex] = (ushort)deployEditor.CheckPlugin(matchedLines[templateIndex]);
							// A CheckPlugin result of 0 falls back to the slot's own TestConfig
							// value.
							if (obtainedValues[templateIndex] == 0)
							{
								obtainedValues[templateIndex] = (ushort)deployEditor.TestConfig(templateIndex);
							}
						}
					}
				}
			}

			// A slot with value 0 or no name takes the earlier name when there is one, else the
			// default from VectorProvider.previousLock; its value is left unchanged, so a zero
			// stays zero.
			templateIndex = 0;
			for (; templateIndex < 5; ++templateIndex)
			{
				if (obtainedValues[templateIndex] == 0 || matchedLines[templateIndex] == null)
				{
					if (earlierLines != null && earlierLines[templateIndex] != null)
						matchedLines[templateIndex] = earlierLines[templateIndex];
					else
						matchedLines[templateIndex] = VectorProvider.previousLock[templateIndex];
				}
			}
			deployEditor.ReplaceFile = matchedLines;

			keywordsID.SearchLine = obtainedValues;
			// SearchLine gets the five values, and UncheckTextFile gets a fresh object whose
			// BuildFile copies the currentNode GroupEditor text when there was one.
			keywordsID.UncheckTextFile = ProcessList.JoinStub(false, -1);

			if (assignedEditor != null)
				keywordsID.UncheckTextFile.BuildFile = assignedEditor.EditPage;
		}

		private static void DeployEditor(ReferenceAttribute keywordsID, ConnectionList windowAvailable)
		{
			// 72 is the default scaling factor; ToggleBitmap passes its own BuildFile times 72
			// instead.
			DeployEditor(keywordsID, windowAvailable, 72);
		}

		private static void DeployEditor(ReferenceAttribute keywordsID, ConnectionList windowAvailable, double firstCategory)
		{
			// In the branch without a lastNode list, this array is replaced by {0, 300},
			// discarding the value written here.
			keywordsID.GenerateRegistry[0] = (ushort)keywordsID.BuildDevice;

			ReferenceType fontPath = windowAvailable[AspectSettings.lastNode] as ReferenceType;

			if (fontPath != null)
			{
				int firstIndex = (int)windowAvailable.LoadDeployment(AspectSettings.currentUri, 1);
				int bottomIndex = (int)windowAvailable.LoadDeployment(AspectSettings.dataHandle, 1);

				// Bad ranges collapse to one entry at index 0: a negative start, an end above 999,
				// or a start after the end.
				if (firstIndex < 0 || bottomIndex > 999 || firstIndex > bottomIndex)
					firstIndex = bottomIndex = 0;

				int imageWidth = 0;
				// Three ints per page in the range; when lastNode holds fewer entries than the
				// range, the trailing triples stay 0.
				keywordsID.DisconnectBitmap = new int[3 * (bottomIndex - firstIndex + 1)];
				int pageCount = bottomIndex - firstIndex + 1;

				if (pageCount > fontPath.JoinTextFile)
					pageCount = fontPath.JoinTextFile;

				for (int iterator = 0; iterator < pageCount; ++iterator)
				{
					// Start 3, end 4, factor 72 and entries 0.5 and 1 give {3, 3, 36, 4, 4, 72}:
					// entries are read from index 0 while the stored page number is offset by the
					// start.
					imageWidth = (int)(fontPath.OrderTreeNode(iterator) * firstCategory);
					keywordsID.DisconnectBitmap[3 * iterator] = iterator + firstIndex;
					keywordsID.DisconnectBitmap[3 * iterator + 1] = iterator + firstIndex;
					keywordsID.DisconnectBitmap[3 * iterator + 2] = imageWidth;
				}
			}
			else
			{
				keywordsID.GenerateRegistry = new int[] { 0, 300 };

				string conversionText = windowAvailable.BuildEmulator(AspectSettings.rootOptions, "");
				if (conversionText == "")
					conversionText = LineManager.ExtractControl(347066);

				// Without a lastNode list, the bitmap comes from the rootOptions name (or a fixed
				// name when that is empty) and the names DeleteDomain stored.
				keywordsID.DisconnectBitmap = WindowQueue.IncreaseDialog(conversionText, keywordsID.IncreaseForm.DeployEditor.ReplaceFile);
			}
		}

		/// <summary>
		/// Builds an attribute for a fixed editor name that must resolve to a PluginDictionary; a
		/// non-null editor of another type makes the cast throw InvalidCastException.
		/// </summary>
		internal static ReferenceAttribute ToggleBitmap(ConnectionList keywordsID)
		{
			string windowAvailableTable = keywordsID.BuildEmulator(AspectSettings.rootOptions, "");

			ReferenceAttribute mergeManager = new ReferenceAttribute();
			mergeManager.IncreaseForm = StoreInvoker.ResolvePane(null, LineManager.ExtractControl(348971), "", 0, false, false, false);

			PluginDictionary editorView = (PluginDictionary)mergeManager.IncreaseForm.DeployEditor;

			ReferenceType posterData = keywordsID[AspectSettings.dataCollection] as ReferenceType;
			// Only a list of exactly six numbers replaces DeployComponent, and only exactly four
			// replace SplitStream; other sizes keep the existing values.
			if (posterData != null && posterData.JoinTextFile == 6)
			{
				double[] primaryValues = PathManager.SearchFile(posterData);
				editorView.DeployComponent = new StoreScope(primaryValues[0], primaryValues[1],
				primaryValues[2], primaryValues[3], primaryValues[4], primaryValues[5]);
			}
			ReferenceType cardData = keywordsID[AspectSettings.nextId] as ReferenceType;
			if (cardData != null && cardData.JoinTextFile == 4)
			{
				editorView.SplitStream = PathManager.SearchFile(cardData);
			}
			// The four SplitStream values, new or existing, pass through
			// DeployComponent.SelectResource and are stored back.
			editorView.SplitStream = editorView.DeployComponent.SelectResource(editorView.SplitStream[0],
				editorView.SplitStream[1], editorView.SplitStream[2], editorView.SplitStream[3]);

			DeleteDomain(mergeManager, keywordsID);
			// The width factor scales with DeployComponent.BuildFile, so BuildFile 2 gives 144.
			DeployEditor(mergeManager, keywordsID, editorView.DeployComponent.BuildFile * 72);

			// An optional captionInitialized sub-list is applied last, after DeleteDomain and
			// DeployEditor have filled the attribute.
			ConnectionList assetGroup = keywordsID[AspectSettings.captionInitialized] as ConnectionList;
			if (assetGroup != null)
				editorView.OpenSelection(assetGroup);

			return mergeManager;
		}
#endregion
	}
}
