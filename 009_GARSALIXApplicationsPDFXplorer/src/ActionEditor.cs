/*
 * Reworks and queries the PDF object tree held by the DatabaseQueue base, then saves it to a file
 * or stream. The lookup methods (ConnectAction, QuoteAssembly, OrderTreeNode, SplitActivator) call
 * TestNetwork first. TestNetwork builds m_managerCache once from the array under categoryCache in
 * the keywordsSet dictionary, so those methods always see a filled cache. TestNetwork also writes
 * a link back to that dictionary into each array entry that lacks one. Saving calls IncreaseDomain
 * to clear those links again before JoinEmulator writes the output.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ActionEditor : DatabaseQueue
	{
		/// <summary>
		/// Null until the first TestNetwork call. After that it is reused and never rebuilt;
		/// ExitIcon only empties its OpenNetwork list.
		/// </summary>
		private BuilderEditor m_managerCache;

	/// <summary>
	/// The using block closes the file as soon as GenerateView returns, so all reading from the
	/// stream must happen inside that call.
	/// </summary>
	public ActionEditor(string keywordsID, string windowAvailable = null) {
		using (System.IO.FileStream firstCategory = System.IO.File.OpenRead(keywordsID)) {
			GenerateView(firstCategory, windowAvailable, null);
		}
		
	}

    /// <summary>
    /// This constructor does not dispose the stream itself, so the caller keeps ownership of it.
    /// </summary>
    public ActionEditor(Stream keywordsID, string windowAvailable = null) : base(keywordsID, windowAvailable, (PartitionDictionary)null) {}

	/// <summary>
	/// For each index from a looked-up start up to LoadConnection, it first ensures the
	/// dictionary's timerToken entry is an array. It then finds or creates a ViewEditor in that
	/// array. Matching items under rootName are passed to ConditionLayout.ListActivity, and finally
	/// the array may be extended and stored back.
	/// </summary>
	public void ExitIcon() {
		bool firstCategory = QueueHelper.SearchFile(1670580) != 0;
		for (int windowAvailable = LoadConnection, lastHandler = QueueHelper.SearchFile(1670584); lastHandler < windowAvailable; lastHandler += QueueHelper.SearchFile(1670652)) {
			ViewEditor previousLock = null;
			firstCategory = QueueHelper.SearchFile(1670580) != 0;
			PdfDictionary m_hoverEffect = CopyProcess.IncreaseDomain(lastHandler);
			PdfArray hoverBrush = m_hoverEffect[AspectSettings.timerToken] as PdfArray;
			// If the timerToken value exists but is not a PdfArray, it is wrapped as the
			// first item of a new list, so no existing value is lost.
			if (( (hoverBrush == null) ? 1 : 0) == 1) {
				hoverBrush = new PdfArray();
				hoverBrush.CheckDeployment(m_hoverEffect[AspectSettings.timerToken]);
			}
			
			// The loop keeps scanning after a match, so when several items match, the last one
			// wins.
			for (int workAfter = QueueHelper.SearchFile(1670588); workAfter < hoverBrush.JoinTextFile; workAfter += QueueHelper.SearchFile(1670596)) {
				ViewEditor scopeKeyword = hoverBrush[workAfter] as ViewEditor;
				if (scopeKeyword.BuildEmulator(FunctionToken.firstCategory, string.Empty) == FunctionToken.urlCollection.EditPage) {
					previousLock = scopeKeyword;
					firstCategory = QueueHelper.SearchFile(1670592) != 0;
				}
				
			}
			// If nothing matched, a fresh ViewEditor is built with the same firstCategory value
			// the search looked for. It is only added to the array if the later block runs.
			if (previousLock == null) {
				previousLock = new ViewEditor();
				previousLock[FunctionToken.firstCategory] = FunctionToken.urlCollection;
				previousLock.UnregisterActivator = new BitmapEventArgs();
			}
			
			bool outlineData = QueueHelper.SearchFile(1670600) != 0;
			int i = QueueHelper.SearchFile(1670604);
			PdfArray hmpPath = m_hoverEffect[AspectSettings.rootName] as PdfArray;
			// When hmpPath is non-null, the loop runs only if it holds more items than a looked-up
			// count.
			if ((hmpPath == null ? QueueHelper.SearchFile(1670612) : (hmpPath.JoinTextFile > QueueHelper.SearchFile(1670608) ? 1 : 0)) != 0) {
				// In the matching branch i is not advanced, so this loop ends only if
				// hmpPath.ExitIcon shrinks the array. Every other branch steps i forward.
				while (!( i >= hmpPath.JoinTextFile )) {
					PdfDictionary category = hmpPath[i] as PdfDictionary;
					if (category != null) {
						string workingList = category.BuildEmulator(AspectSettings.logDisposed, string.Empty);
						if (workingList == LineManager.ExtractControl(14638)) {
							// Each matching dictionary is handed over together with the
							// UnregisterActivator of the ViewEditor chosen above.
							ConditionLayout.ListActivity(null, category, previousLock.UnregisterActivator, QueueHelper.SearchFile(1670616) != 0, QueueHelper.SearchFile(1670620) != 0);
							outlineData = QueueHelper.SearchFile(1670624) != 0;
							hmpPath.ExitIcon(category);
						} else {
							i += QueueHelper.SearchFile(1670628);
						}
						
					} else {
						i += QueueHelper.SearchFile(1670632);
					}
					
				}
				
			}
			if (m_managerCache != null) {
				// Element zero is passed to BuildFile on every pass, so the loop ends only as
				// BuildFile lowers Count.
				while (m_managerCache.OpenNetwork.Count > QueueHelper.SearchFile(1670640))
					m_managerCache.OpenNetwork.BuildFile(m_managerCache.OpenNetwork[QueueHelper.SearchFile(1670636)]);
				
			}
			
			// IncreaseDomain and TestNetwork both skip their work when this keywordsSet entry is
			// missing.
			CopyProcess.JoinEmulator[AspectSettings.keywordsSet] = null;
			// This block runs only when both flags are true. It inserts scopeCommand at a
			// looked-up position, then appends tokenList and previousLock after it.
			if (outlineData  &&  firstCategory) {
				ViewEditor scopeCommand = new ViewEditor();
				scopeCommand.UnregisterActivator = new BitmapEventArgs();
				PaneSerializer.SearchFile(scopeCommand.UnregisterActivator, LineManager.ExtractControl(496875));
				hoverBrush.TestCondition(QueueHelper.SearchFile(1670644), scopeCommand);
				ViewEditor tokenList = new ViewEditor();
				tokenList.UnregisterActivator = new BitmapEventArgs();
				PaneSerializer.SearchFile(tokenList.UnregisterActivator, LineManager.ExtractControl(496882));
				hoverBrush.CheckDeployment(tokenList);
				hoverBrush.CheckDeployment(previousLock);
				previousLock.UnregisterActivator = TemplateResolver.ToggleBitmap(previousLock.UnregisterActivator);
				previousLock[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			}
			
			// The array is written back only when it is longer than a looked-up count; otherwise
			// the dictionary keeps its old timerToken value.
			if (hoverBrush.JoinTextFile > QueueHelper.SearchFile(1670648)) {
				m_hoverEffect[AspectSettings.timerToken] = hoverBrush;
			}
			
		}
		
	}

	/// <summary>
	/// TestNetwork must run first because m_managerCache can still be null here.
	/// </summary>
	public void ConnectAction(FormLayout keywordsID) {
		TestNetwork();
		
		m_managerCache.LoadOutline = keywordsID;
	}

    /// <summary>
    /// An unknown name is ignored silently, and no exception is thrown.
    /// </summary>
    public void  QuoteAssembly(string keywordsID, Object windowAvailable) {
		TestNetwork();
		
		AssemblyInvoker firstCategory = m_managerCache.OpenNetwork[keywordsID];
		if (firstCategory != null) {
			firstCategory.GenerateView = windowAvailable;
		}
		
	}

	/// <summary>
	/// Returns null when the name is unknown, when the annot or widget check fails, or when no
	/// appearance array is found.
	/// </summary>
	public IconCollection OrderTreeNode(string keywordsID, int windowAvailable) {
		IconCollection firstCategory = null;
		
		TestNetwork();
		
		AssemblyInvoker lastHandler = m_managerCache.OpenNetwork[keywordsID];
		if (lastHandler != null) {
			// An index outside UncheckDevice throws ArgumentOutOfRangeException before any entry
			// is read.
			if ((windowAvailable < QueueHelper.SearchFile(1670656) ? QueueHelper.SearchFile(1670664) : ((windowAvailable < lastHandler.UncheckDevice.Count ? 1 : 0) == QueueHelper.SearchFile(1670660) ? 1 : 0)) != 0) {
				throw new ArgumentOutOfRangeException(LineManager.ExtractControl(497449));
			}
			
			DomainDesigner widget = lastHandler.UncheckDevice[windowAvailable].SelectFile;
			PdfDictionary annot = lastHandler.UncheckDevice[windowAvailable].BuildAssistant[AspectSettings.lockCollection] as PdfDictionary;
			if ((annot == null ? QueueHelper.SearchFile(1670668) : (widget != null ? 1 : 0)) != 0) {
				int previousLock = QueueHelper.SearchFile(1670672);
				PdfArray ap = DeploymentSettings.LoadOutline(annot);
				
				PdfNumber data = DeploymentSettings.DeployEditor(annot, AspectSettings.queryList) as PdfNumber;
				if (data != null) {
					previousLock = (int)data.EditPage;
					// In C#, % keeps the sign of the dividend, so a negative remainder is pulled
					// back by the conditional add.
					previousLock %= QueueHelper.SearchFile(1670676);
					if (previousLock < QueueHelper.SearchFile(1670680))
						previousLock += QueueHelper.SearchFile(1670684);
					
				}
				
				if (ap != null) {
					DomainDesigner appearance = new DomainDesigner(ap);
					PartitionCollection outlineData = widget.ToggleDialog;
					PartitionCollection workAfter = widget.DeleteDomain;
					DeploymentSettings.ExtractControl(outlineData, appearance.SearchFile, appearance.RebuildToolbar, appearance.ToggleAssistant, appearance.BuildFile, previousLock);
					DeploymentSettings.ExtractControl(workAfter, appearance.SearchFile, appearance.RebuildToolbar, appearance.ToggleAssistant, appearance.BuildFile, previousLock);
					// The result does not depend on which corner came first. For example, corners
					// (10,20) and (4,50) give x 4, y 20, width 6 and height 30.
					double i = Math.Min(outlineData.SearchFile, workAfter.SearchFile);
					double hmpPath = Math.Min(outlineData.RebuildToolbar, workAfter.RebuildToolbar);
					double brush = Math.Abs(workAfter.SearchFile - outlineData.SearchFile);
					double workingList = Math.Abs(workAfter.RebuildToolbar - outlineData.RebuildToolbar);
					firstCategory = new IconCollection(i, hmpPath, brush, workingList);
				}
				
			}
			
		}
		
		return firstCategory;
	}

	/// <summary>
	/// Returns the looked-up default when the name is unknown or the entry is not a
	/// ReferenceManager.
	/// </summary>
	public int SplitActivator(string keywordsID, int windowAvailable) {
		int firstCategory = QueueHelper.SearchFile(1670688);
		
		TestNetwork();
		
		AssemblyInvoker lastHandler = m_managerCache.OpenNetwork[keywordsID];
		if (lastHandler != null) {
			if ((windowAvailable < QueueHelper.SearchFile(1670692) ? QueueHelper.SearchFile(1670700) : ((windowAvailable < lastHandler.UncheckDevice.Count ? 1 : 0) == QueueHelper.SearchFile(1670696) ? 1 : 0)) != 0) {
				throw new ArgumentOutOfRangeException(LineManager.ExtractControl(497449));
			}
			
			ReferenceManager previousLock = lastHandler.UncheckDevice[windowAvailable].CopyMenu[AspectSettings.lockCollection] as ReferenceManager;
			if (previousLock != null) {
				firstCategory = CopyProcess.TestNetwork(previousLock.ProcessActivity);
			}
		}
		
		return firstCategory;
	}

	public PartitionType SaveConfig(int keywordsID, int windowAvailable) {
		// keywordsID must lie below CopyProcess.NavigateStub, or ArgumentOutOfRangeException is
		// thrown.
		if ((keywordsID < QueueHelper.SearchFile(1670704) ? QueueHelper.SearchFile(1670712) : ((keywordsID < CopyProcess.NavigateStub ? 1 : 0) == QueueHelper.SearchFile(1670708) ? 1 : 0)) != 0) {
			throw new ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
		}
		
		Assistant firstCategory = CopyProcess;
		// keywordsID goes into a new index array at a looked-up slot. DeleteEditor returns
		// dictionaries, and one element at a looked-up position is used.
		int[] lastHandler = new int[QueueHelper.SearchFile(1670716)];
		lastHandler[QueueHelper.SearchFile(1670720)] = keywordsID;
		PdfDictionary[] previousLock = firstCategory.DeleteEditor(lastHandler, QueueHelper.SearchFile(1670724) != 0, QueueHelper.SearchFile(1670728) != 0);
		
		// The chosen dictionary is cast to ReferenceManager; FileLayout then resolves
		// windowAvailable and InsertActivity gives the result.
		FileLayout i = new FileLayout(previousLock[QueueHelper.SearchFile(1670732)] as ReferenceManager, QueueHelper.SearchFile(1670736), QueueHelper.SearchFile(1670740) != 0, QueueHelper.SearchFile(1670744) != 0);
		i.ResolvePackage(windowAvailable);
		return i.InsertActivity;
	}

	/// <summary>
	/// Uses the same range check and DeleteEditor lookup as SaveConfig, but returns the raw
	/// dictionary.
	/// </summary>
	public PdfDictionary AttachToolbox(int keywordsID) {
		if ((keywordsID < QueueHelper.SearchFile(1670748) ? QueueHelper.SearchFile(1670756) : ((keywordsID < CopyProcess.NavigateStub ? 1 : 0) == QueueHelper.SearchFile(1670752) ? 1 : 0)) != 0) {
			throw new ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
		}
		
		Assistant firstCategory = CopyProcess;
		int[] lastHandler = new int[QueueHelper.SearchFile(1670760)];
		lastHandler[QueueHelper.SearchFile(1670764)] = keywordsID;
		PdfDictionary[] previousLock = firstCategory.DeleteEditor(lastHandler, QueueHelper.SearchFile(1670768) != 0, QueueHelper.SearchFile(1670772) != 0);
		return previousLock[QueueHelper.SearchFile(1670776)];
	}

	public void QuoteRegistry(string keywordsID, CipherBase windowAvailable = null, bool firstCategory = false) {
		// File.Create makes a new file or overwrites an existing one. The finally block disposes
		// it even if writing throws.
		System.IO.FileStream lastHandler = System.IO.File.Create(keywordsID);
		try {
			BufferedStream previousLock = new BufferedStream(lastHandler, QueueHelper.SearchFile(1670780));
			QuoteRegistry(lastHandler, windowAvailable, firstCategory);
			previousLock.Flush();
			lastHandler.Flush();
		} finally {
			if (lastHandler != null) {
				lastHandler.Dispose();
			}
			
		} 
		
	}

	/// <summary>
	/// A fresh random buffer is drawn each call. When a cipher is given, the buffer is assigned to
	/// it before its CopyProcess runs.
	/// </summary>
	public void QuoteRegistry(Stream keywordsID, CipherBase windowAvailable = null, bool firstCategory = false) {
		Random workAfter = OpenStream();
		byte[] i = new byte[QueueHelper.SearchFile(1670784)];
		workAfter.NextBytes(i);
		
		if (windowAvailable != null) {
			windowAvailable.ReplaceFunction = i;
			windowAvailable.CopyProcess();
		}
		
		// Clears the links TestNetwork added before JoinEmulator writes. The same buffer is passed
		// twice, along with one more random integer.
		IncreaseDomain();
		JoinEmulator(keywordsID, i, i, windowAvailable, firstCategory, workAfter.Next());
	}

    /// <summary>
    /// Builds m_managerCache only when it is null, so the cache reflects the categoryCache array as
    /// it stood at the first call.
    /// </summary>
    private void TestNetwork() {
		if (m_managerCache == null) {
			m_managerCache = new BuilderEditor(null, new PdfDictionary());
			PdfDictionary firstCategory = CopyProcess.JoinEmulator[AspectSettings.keywordsSet] as PdfDictionary;
			if (firstCategory != null) {
				PdfArray lastHandler = firstCategory[AspectSettings.categoryCache] as PdfArray;
				for (int previousLock = QueueHelper.SearchFile(1670788); lastHandler != null && previousLock < lastHandler.JoinTextFile; previousLock += QueueHelper.SearchFile(1670796)) {
					PdfDictionary m_hoverEffect = lastHandler[previousLock] as PdfDictionary;
					if (m_hoverEffect != null) {
						// Only entries that lack a link are filled, so existing values are left
						// unchanged.
						if (m_hoverEffect[AspectSettings.userDataInitialized] == null) {
							m_hoverEffect[AspectSettings.userDataInitialized] = firstCategory;
							m_hoverEffect.NavigateStub = QueueHelper.SearchFile(1670792) != 0;
						}
						
					}
					
				}
				
				if (lastHandler != null) {
					// The collected entries fill m_managerCache.OpenNetwork, which the public
					// lookup methods index by name.
					ConditionLayout.BuildFile(lastHandler, m_managerCache.OpenNetwork, QueueHelper.SearchFile(1670800) != 0);
				}
				
			}
			
		}
		
	}

	/// <summary>
	/// Undoes what TestNetwork wrote: every dictionary entry under categoryCache loses its
	/// userDataInitialized link and gets NavigateStub reset.
	/// </summary>
	private void IncreaseDomain() {
		PdfDictionary firstCategory = CopyProcess.JoinEmulator[AspectSettings.keywordsSet] as PdfDictionary;
		if (firstCategory != null) {
			PdfArray lastHandler = firstCategory[AspectSettings.categoryCache] as PdfArray;
			for (int previousLock = QueueHelper.SearchFile(1670804); lastHandler != null && previousLock < lastHandler.JoinTextFile; previousLock += QueueHelper.SearchFile(1670812)) {
				PdfDictionary m_hoverEffect = lastHandler[previousLock] as PdfDictionary;
				if (m_hoverEffect != null) {
					m_hoverEffect[AspectSettings.userDataInitialized] = null;
					m_hoverEffect.NavigateStub = QueueHelper.SearchFile(1670808) != 0;
				}
				
			}
			
		}
		
	}
	}
}
