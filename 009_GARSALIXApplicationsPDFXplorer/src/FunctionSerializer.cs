/*
 * FunctionSerializer combines several parsed documents into one and writes the result to a file or
 * stream. The first document passed to DeleteDomain becomes the base, and each later one has its
 * trees, dictionaries and arrays spliced into that base; BuildFile then serializes it with fresh
 * random bytes and an optional CipherBase. Entries found under the nodeDisposed dictionary of
 * every input are gathered into three StubFactory accumulators and written back as one dictionary
 * when building. MethodSettings walks nested dictionaries from each ExitTemplate item and collects
 * entry dictionaries into a HashSet according to two flags, while StreamStack returns a copy of a
 * dictionary with two of its arrays rebuilt. DeleteDomain must run at least once before BuildFile
 * or the ToggleAssistant setter, since both use the base it stores.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class FunctionSerializer
	{
		/// <summary>
		/// Storing a value also pushes its ExtractControl into the base document's CheckDialog;
		/// assigning null clears CheckDialog and sets the uriInstance entry of DisconnectBitmap to
		/// null. Both branches dereference the base, so a document must already have been added
		/// through DeleteDomain.
		/// </summary>
		public ActivityAttribute ToggleAssistant
		{
			get { return this.previousLock; }
			set
			{
				this.previousLock = value;
				if (this.previousLock != null)
					this.keywordsID.CheckDialog = this.previousLock.ExtractControl;
				else
				{
					this.keywordsID.CheckDialog = null;
					this.keywordsID.DisconnectBitmap[AspectSettings.uriInstance] = null;
				}
			}
		}

		/// <summary>
		/// Base document that every merge writes into; null until the first
		/// DeleteDomain(ActionEditor) call stores its argument here, after which later calls merge
		/// instead of adopting.
		/// </summary>
		private DatabaseQueue keywordsID;

		/// <summary>
		/// Accumulator for the valuesToken entries found in each input; ExitProject feeds it and
		/// CheckBookmark writes it back under the same key. Each of the three accumulators is built
		/// from its own ReferenceManager holding a new PdfArray, so they share no array.
		/// </summary>
		private StubFactory windowAvailable = new StubFactory(new ReferenceManager(new PdfObject[]
		{
			AspectSettings.nodeDisposed,
			new PdfArray()
		}));

		/// <summary>
		/// Accumulator for the nameLength entries, paired with that key in both ExitProject and
		/// CheckBookmark.
		/// </summary>
		private StubFactory firstCategory = new StubFactory(new ReferenceManager(new PdfObject[]
		{
			AspectSettings.nodeDisposed,
			new PdfArray()
		}));

		/// <summary>
		/// Accumulator for the lockDisposed entries, paired with that key in both ExitProject and
		/// CheckBookmark.
		/// </summary>
		private StubFactory lastHandler = new StubFactory(new ReferenceManager(new PdfObject[]
		{
			AspectSettings.nodeDisposed,
			new PdfArray()
		}));

		/// <summary>
		/// Backing field of ToggleAssistant; only its setter changes it.
		/// </summary>
		private ActivityAttribute previousLock;

		/// <summary>
		/// Creates or truncates the file at the given path, writes the merged document through the
		/// stream overload, and flushes before the using block closes the file.
		/// </summary>
		public void BuildFile(string keywordsID, CipherBase windowAvailable = null, bool firstCategory = false)
		{
			using (System.IO.FileStream keywordsIDStream = System.IO.File.Create(keywordsID))
			{
				this.BuildFile(keywordsIDStream, windowAvailable, firstCategory);
				keywordsIDStream.Flush();
			}        
		}

		/// <summary>
		/// Opens the file read-only and adds its document; the optional string is forwarded to the
		/// ActionEditor constructor together with the stream.
		/// </summary>
		public void DeleteDomain(string keywordsID, string windowAvailable = null)
		{
			using (System.IO.FileStream keywordsIDStream = System.IO.File.OpenRead(keywordsID))
				this.DeleteDomain(keywordsIDStream, windowAvailable);
		}

		/// <summary>
		/// Merges every listed input path, in the given order, into the output path. The first
		/// input becomes the base, so its values win wherever the merge rules keep existing
		/// entries. A null or empty list throws ArgumentException before any file is opened or
		/// created.
		/// </summary>
		public static void DeployEditor(string keywordsID, params string[] windowAvailable)
		{
			if (windowAvailable == null || windowAvailable.Length == 0)
				throw new ArgumentException(LineManager.ExtractControl(346940));
			FunctionSerializer keywordsIDSerializer = new FunctionSerializer();
			for (int i = 0; i < windowAvailable.Length; i++)
				keywordsIDSerializer.DeleteDomain(windowAvailable[i]);

			keywordsIDSerializer.BuildFile(keywordsID, null, false);
		}

		/// <summary>
		/// Stream variant of the path overload with the same order and empty-list check; the
		/// streams are neither opened nor disposed here, so callers keep ownership of them.
		/// </summary>
		public static void DeployEditor(Stream keywordsID, params Stream[] windowAvailable)
		{
			if (windowAvailable == null || windowAvailable.Length == 0)
				throw new ArgumentException(LineManager.ExtractControl(346940));
			FunctionSerializer keywordsIDSerializer = new FunctionSerializer();
			for (int i = 0; i < windowAvailable.Length; i++)
				keywordsIDSerializer.DeleteDomain(windowAvailable[i]);

			keywordsIDSerializer.BuildFile(keywordsID, null, false);
		}

		public void BuildFile(Stream keywordsID, CipherBase windowAvailable = null, bool firstCategory = false)
		{
			// The Random comes from the base document, so this needs a prior DeleteDomain call. It
			// supplies both the 32 bytes and the final integer argument of JoinEmulator.
			Random nextCategory = this.keywordsID.OpenStream();
			// The same 32 random bytes are passed twice to JoinEmulator and are also handed to the
			// CipherBase. All three therefore share one value.
			byte[] data = new byte[32];
			nextCategory.NextBytes(data);

			// Collects the three accumulators into one dictionary; when none has content, the
			// existing nodeDisposed entry is left as it was rather than replaced by an empty
			// dictionary.
			PdfDictionary input = this.CheckBookmark();
			if (input.QuoteCondition.Count > 0)
			{
				this.keywordsID.DisconnectBitmap[AspectSettings.nodeDisposed] = input;
			}

			// CopyProcess runs only after ReplaceFunction has been set, and before JoinEmulator
			// receives the cipher.
			if (windowAvailable != null)
			{
				windowAvailable.ReplaceFunction = data;
				windowAvailable.CopyProcess();
			}

			this.keywordsID.JoinEmulator(keywordsID, data, data, windowAvailable, firstCategory, nextCategory.Next());
		}

		/// <summary>
		/// Wraps the stream in an ActionEditor, passing the optional string through, and hands it
		/// to the merge overload.
		/// </summary>
		public void DeleteDomain(Stream keywordsID, string windowAvailable = null)
		{
			ActionEditor serializer = new ActionEditor(keywordsID, windowAvailable);
			this.DeleteDomain(serializer);
		}

		/// <summary>
		/// The first call adopts the document and reshapes it so later documents can be attached
		/// beside its original node; each later call merges the argument into the base, which then
		/// holds references to the argument's objects.
		/// </summary>
		public void DeleteDomain(ActionEditor keywordsID)
		{
			if (this.keywordsID == null)
			{

				this.keywordsID = keywordsID;

				// Wraps the original versionInstance node in a new parent: the parent records
				// dataCount, copies the node's urlToken count and lists the node as its only
				// child, and the node points back to the parent through userDataInitialized.
				// Example: a node counting 4 gets a parent with count 4 and one child; LoadOutline
				// later appends further nodes to that child array.
				PdfDictionary newInfo = this.keywordsID.DisconnectBitmap[AspectSettings.versionInstance] as PdfDictionary;

				ReferenceManager dataInfo = new ReferenceManager
				{
					[AspectSettings.dataCount] = AspectSettings.versionInstance,
					[AspectSettings.urlToken] = new PdfNumber(newInfo.ToggleMemory(AspectSettings.urlToken))
				};

				PdfArray dataFilter = new PdfArray();
				dataFilter.CheckDeployment(newInfo);
				dataInfo[AspectSettings.filterToken] = dataFilter;

				newInfo[AspectSettings.userDataInitialized] = dataInfo;
				this.keywordsID.DisconnectBitmap[AspectSettings.versionInstance] = dataInfo;

				// Both branches read nodeDisposed from the incoming document, so entries from the
				// base and from every later document reach the same three accumulators.
				PdfDictionary suffix = keywordsID.DisconnectBitmap[AspectSettings.nodeDisposed] as PdfDictionary;

				this.ExitProject(this.windowAvailable, suffix, AspectSettings.valuesToken);
				this.ExitProject(this.firstCategory, suffix, AspectSettings.nameLength);
				this.ExitProject(this.lastHandler, suffix, AspectSettings.lockDisposed);

			}
			else
			{
				// Each helper merges one part of the incoming document into the base; parts
				// present only in the base are left untouched.
				this.LoadOutline(this.keywordsID, keywordsID);
				this.ToggleBitmap(this.keywordsID, keywordsID);
				this.IncreaseXmlFile(this.keywordsID, keywordsID);

				PdfDictionary suffix = keywordsID.DisconnectBitmap[AspectSettings.nodeDisposed] as PdfDictionary;

				this.ExitProject(this.windowAvailable, suffix, AspectSettings.valuesToken);
				this.ExitProject(this.firstCategory, suffix, AspectSettings.nameLength);
				this.ExitProject(this.lastHandler, suffix, AspectSettings.lockDisposed);

				this.ResolvePane(this.keywordsID, keywordsID);
			}
		}

		/// <summary>
		/// Attaches the incoming versionInstance node as another child of the parent built on the
		/// first call, adding its count to the parent and to CopyProcess.NavigateStub. Example:
		/// parent count 4 plus incoming count 6 gives 10, and the child array grows by one. The
		/// incoming node's userDataInitialized is redirected to the base parent.
		/// </summary>
		private void LoadOutline(DatabaseQueue keywordsID, DatabaseQueue windowAvailable)
		{
			PdfDictionary keywordsIDInfo = keywordsID.DisconnectBitmap[AspectSettings.versionInstance] as PdfDictionary;
			PdfDictionary windowAvailableInfo = windowAvailable.DisconnectBitmap[AspectSettings.versionInstance] as PdfDictionary;

			int sizeMocker = keywordsIDInfo.ToggleMemory(AspectSettings.urlToken);
			int windowAvailableSize = windowAvailableInfo.ToggleMemory(AspectSettings.urlToken);

			sizeMocker = sizeMocker + windowAvailableSize;

			keywordsIDInfo[AspectSettings.urlToken] = new PdfNumber(sizeMocker);
			keywordsID.CopyProcess.NavigateStub = sizeMocker;

			PdfArray serializer = keywordsIDInfo[AspectSettings.filterToken] as PdfArray;
			serializer.CheckDeployment(windowAvailableInfo);
			windowAvailableInfo[AspectSettings.userDataInitialized] = keywordsIDInfo;
		}

		/// <summary>
		/// Merges the nameSet dictionaries as chains linked through wrapperSet and idAvailable,
		/// where windowHeader names the first element and fontInstance the last.
		/// </summary>
		private void ToggleBitmap(DatabaseQueue keywordsID, DatabaseQueue windowAvailable)
		{
			PdfDictionary keywordsIDDependencies = keywordsID.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;
			PdfDictionary windowAvailableDependencies = windowAvailable.DisconnectBitmap[AspectSettings.nameSet] as PdfDictionary;

			// A base without nameSet adopts the incoming one whole; a base without a fontInstance
			// element likewise has its dictionary replaced by the incoming one.
			if (keywordsIDDependencies == null)
				keywordsID.DisconnectBitmap[AspectSettings.nameSet] = windowAvailableDependencies;
			else if (windowAvailableDependencies != null)
			{

				PdfDictionary targetStorageIndex = keywordsIDDependencies[AspectSettings.fontInstance] as PdfDictionary;

				if (targetStorageIndex == null)
					keywordsID.DisconnectBitmap[AspectSettings.nameSet] = windowAvailableDependencies;
				else
				{
					PdfDictionary newDependencies = windowAvailableDependencies[AspectSettings.windowHeader] as PdfDictionary;

					// When the incoming dictionary has no windowHeader element, nothing of it is
					// merged.
					if (newDependencies != null)
					{

						// The incoming chain is appended after the base's last element: counts are
						// summed, the two end elements are linked both ways, fontInstance moves to
						// the incoming last element, and the loop points every appended element's
						// userDataInitialized at the base dictionary. Example: counts 2 and 3 give
						// 5.
						int sizeMocker = keywordsIDDependencies.ToggleMemory(AspectSettings.urlToken);
						int windowAvailableSize = windowAvailableDependencies.ToggleMemory(AspectSettings.urlToken);

						sizeMocker = sizeMocker + windowAvailableSize;

						keywordsIDDependencies[AspectSettings.urlToken] = new PdfNumber(sizeMocker);
						targetStorageIndex[AspectSettings.wrapperSet] = newDependencies;
						newDependencies[AspectSettings.idAvailable] = targetStorageIndex;
						keywordsIDDependencies[AspectSettings.fontInstance] = windowAvailableDependencies[AspectSettings.fontInstance];
						while (newDependencies != null)
						{
							newDependencies[AspectSettings.userDataInitialized] = keywordsIDDependencies;
							newDependencies = newDependencies[AspectSettings.wrapperSet] as PdfDictionary;
						}
					}
				}
			}
		}

		/// <summary>
		/// Merges the colorPosition dictionaries. A missing base entry adopts the incoming one
		/// whole; otherwise the sessionHeader and activeWrapper arrays are adopted or combined with
		/// ChangeResource, and the generatorHeader dictionaries are combined key by key through
		/// OpenNetwork.
		/// </summary>
		private void IncreaseXmlFile(DatabaseQueue keywordsID, DatabaseQueue windowAvailable)
		{
			PdfDictionary keywordsIDInfo = keywordsID.DisconnectBitmap[AspectSettings.colorPosition] as PdfDictionary;
			PdfDictionary windowAvailableInfo = windowAvailable.DisconnectBitmap[AspectSettings.colorPosition] as PdfDictionary;

			if (windowAvailableInfo != null)
			{
				if (keywordsIDInfo == null)
					keywordsID.DisconnectBitmap[AspectSettings.colorPosition] = windowAvailableInfo;
				else
				{
					PdfArray keywordsIDDisplayCondition = keywordsIDInfo[AspectSettings.sessionHeader] as PdfArray;
					PdfArray windowAvailableDisplayCondition = windowAvailableInfo[AspectSettings.sessionHeader] as PdfArray;

					if (windowAvailableDisplayCondition != null)
					{
						if (keywordsIDDisplayCondition == null)
							keywordsIDInfo[AspectSettings.sessionHeader] = windowAvailableDisplayCondition;
						else
							keywordsIDDisplayCondition.ChangeResource(windowAvailableDisplayCondition);
					}

					PdfDictionary keywordsIDSortExpression = keywordsIDInfo[AspectSettings.generatorHeader] as PdfDictionary;
					PdfDictionary windowAvailableSortExpression = windowAvailableInfo[AspectSettings.generatorHeader] as PdfDictionary;

					if (windowAvailableSortExpression != null)
					{
						if (keywordsIDSortExpression == null)
							keywordsIDInfo[AspectSettings.generatorHeader] = windowAvailableSortExpression;
						else
							this.OpenNetwork(keywordsIDSortExpression, windowAvailableSortExpression);
					}

					PdfArray nextID = keywordsIDInfo[AspectSettings.activeWrapper] as PdfArray;

					PdfArray keywordNodeId = windowAvailableInfo[AspectSettings.activeWrapper] as PdfArray;

					if (keywordNodeId != null)
					{
						if (nextID == null)
							keywordsIDInfo[AspectSettings.activeWrapper] = keywordNodeId;
						else
							nextID.ChangeResource(keywordNodeId);
					}
				}
			}
		}

		/// <summary>
		/// Combines two dictionaries key by key: keys given to ListActivity keep the base value and
		/// only fill gaps, while keys given to AttachView gather array contents from both sides.
		/// </summary>
		private void OpenNetwork(PdfDictionary keywordsID, PdfDictionary windowAvailable)
		{
			this.ListActivity(keywordsID, windowAvailable, AspectSettings.userDataSet);
			this.ListActivity(keywordsID, windowAvailable, AspectSettings.propStorePosition);
			this.ListActivity(keywordsID, windowAvailable, AspectSettings.nextUrl);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.lastValues);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.childAddress);
			this.ListActivity(keywordsID, windowAvailable, AspectSettings.nextContainer);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.keywordsEnabled);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.versionCount);
			this.ListActivity(keywordsID, windowAvailable, AspectSettings.syncObjectDisposed);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.namesInstance);
			this.AttachView(keywordsID, windowAvailable, AspectSettings.previousOptions);
		}

		/// <summary>
		/// First value wins: the base entry is set only when missing, so a base entry of any type
		/// blocks the incoming one.
		/// </summary>
		private void ListActivity(PdfDictionary keywordsID, PdfDictionary windowAvailable, GroupEditor firstCategory)
		{
			PdfObject keywordsIDInfo = keywordsID[firstCategory];
			PdfObject mainTabIndex = windowAvailable[firstCategory];
			if (mainTabIndex != null && keywordsIDInfo == null)
			{
				keywordsID[firstCategory] = mainTabIndex;
			}
		}

		/// <summary>
		/// Only array values take part. A base entry that is not an array counts as missing and is
		/// overwritten by the incoming array; an incoming non-array entry is ignored.
		/// </summary>
		private void AttachView(PdfDictionary keywordsID, PdfDictionary windowAvailable, GroupEditor firstCategory)
		{
			PdfArray keywordsIDInfo = keywordsID[firstCategory] as PdfArray;
			PdfArray windowAvailableInfo = windowAvailable[firstCategory] as PdfArray;
			if (windowAvailableInfo != null)
			{
				if (keywordsIDInfo == null)
					keywordsID[firstCategory] = windowAvailableInfo;
				else
					keywordsIDInfo.ChangeResource(windowAvailableInfo);
			}
		}

		/// <summary>
		/// Wraps the dictionary stored under the given key of an input's nodeDisposed dictionary in
		/// a StubFactory, calls its OpenNetwork, and hands it to the accumulator's ToggleAssistant.
		/// A null source, or a missing or non-dictionary entry, adds nothing.
		/// </summary>
		private void ExitProject(StubFactory keywordsID, PdfDictionary windowAvailable, GroupEditor firstCategory)
		{
			if (windowAvailable != null)
			{
				PdfDictionary scopeInfo = windowAvailable[firstCategory] as PdfDictionary;
				if (scopeInfo != null)
				{
					StubFactory scope = new StubFactory(scopeInfo);
					scope.OpenNetwork();
					keywordsID.ToggleAssistant(scope);
				}
			}
		}

		/// <summary>
		/// Builds the output nodeDisposed dictionary from the three accumulators under the same
		/// keys ExitProject read them from. An accumulator whose AttachView returns false is left
		/// out, so the result can be empty.
		/// </summary>
		private PdfDictionary CheckBookmark()
		{
			PdfDictionary output = new PdfDictionary();

			if (this.windowAvailable.AttachView())
			{
				this.windowAvailable.ExitProject();
				this.windowAvailable.CheckBookmark(0);
				output[AspectSettings.valuesToken] = this.windowAvailable.ExtractControl;
			}

			if (this.firstCategory.AttachView())
			{
				this.firstCategory.ExitProject();
				this.firstCategory.CheckBookmark(0);
				output[AspectSettings.nameLength] = this.firstCategory.ExtractControl;
			}

			if (this.lastHandler.AttachView())
			{
				this.lastHandler.ExitProject();
				this.lastHandler.CheckBookmark(0);
				output[AspectSettings.lockDisposed] = this.lastHandler.ExtractControl;
			}

			return output;
		}

		/// <summary>
		/// Merges the keywordsSet dictionaries. The base adopts the incoming one when it has none;
		/// otherwise a categoryCache array is created in the base if needed and each incoming
		/// element is matched into it by OpenOutline.
		/// </summary>
		private void ResolvePane(DatabaseQueue keywordsID, DatabaseQueue windowAvailable)
		{
			PdfDictionary keywordsIDInfo = keywordsID.DisconnectBitmap[AspectSettings.keywordsSet] as PdfDictionary;
			PdfDictionary windowAvailableInfo = windowAvailable.DisconnectBitmap[AspectSettings.keywordsSet] as PdfDictionary;

			if (windowAvailableInfo != null)
			{
				if (keywordsIDInfo == null)
					keywordsID.DisconnectBitmap[AspectSettings.keywordsSet] = windowAvailableInfo;
				else
				{
					PdfArray keywordsIDCache = keywordsIDInfo[AspectSettings.categoryCache] as PdfArray;

					if (keywordsIDCache == null)
					{
						keywordsIDCache = new PdfArray();
						keywordsIDInfo[AspectSettings.categoryCache] = keywordsIDCache;
					}

					PdfArray new2keywordsIDCache = windowAvailableInfo[AspectSettings.categoryCache] as PdfArray;

					// Elements that are not dictionaries arrive as null, and OpenOutline returns
					// at once for them.
					if (new2keywordsIDCache != null && new2keywordsIDCache.JoinTextFile > 0)
					{
						for (int i = 0; i < new2keywordsIDCache.JoinTextFile; i++)
						{
							this.OpenOutline(new2keywordsIDCache[i] as PdfDictionary, keywordsIDCache);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one node to a sibling array, merging it into an existing sibling with the same
		/// currentFilter name. A node with no name, or whose name matches no sibling, is appended
		/// as it is; matching stops at the first sibling with that name.
		/// </summary>
		private void OpenOutline(PdfDictionary keywordsID, PdfArray windowAvailable)
		{
			if (keywordsID == null)
				return;
			string nameWithPath;

			string keywordsIDName = keywordsID.BuildEmulator(AspectSettings.currentFilter, "");

			if (keywordsIDName == "")
				windowAvailable.CheckDeployment(keywordsID);
			else
			{

				bool notFoundName = true;
				for (int i = 0; i < windowAvailable.JoinTextFile; i += 1)
				{
					PdfDictionary capsuleScript = windowAvailable[i] as PdfDictionary;

					nameWithPath = capsuleScript.BuildEmulator(AspectSettings.currentFilter, "");

					if (nameWithPath == keywordsIDName)
					{

						PdfArray keywordsIDFilter = keywordsID[AspectSettings.filterToken] as PdfArray;
						PdfArray capsuleScriptFilter = capsuleScript[AspectSettings.filterToken] as PdfArray;

						// Both have children: each incoming child is merged recursively into the
						// existing sibling's child array, so same-named nodes are combined at
						// every depth.
						if (keywordsIDFilter != null && capsuleScriptFilter != null)
						{
							for (int j = 0; j < keywordsIDFilter.JoinTextFile; j += 1)
							{
								this.OpenOutline(keywordsIDFilter[j] as PdfDictionary, capsuleScriptFilter);
							}
						}
						else if (keywordsIDFilter == null && capsuleScriptFilter == null)
						{
							// Both are leaves: each is converted through
							// ConditionLayout.DeleteDomain and JoinStub, after which both child
							// arrays are read again and the incoming children are combined into
							// the existing sibling's.
							PdfDictionary caption = ConditionLayout.DeleteDomain(capsuleScript);
							JoinStub(capsuleScript);


							PdfDictionary xxx = ConditionLayout.DeleteDomain(keywordsID);
							JoinStub(keywordsID);

							keywordsIDFilter = keywordsID[AspectSettings.filterToken] as PdfArray;
							capsuleScriptFilter = capsuleScript[AspectSettings.filterToken] as PdfArray;

							capsuleScriptFilter.ChangeResource(keywordsIDFilter);
						}
						else if (keywordsIDFilter == null && capsuleScriptFilter != null)
						{
							// Only the incoming node is a leaf, so only it is converted before its
							// child array is combined into the existing sibling's.
							PdfDictionary xxx = ConditionLayout.DeleteDomain(keywordsID);
							JoinStub(keywordsID);

							keywordsIDFilter = keywordsID[AspectSettings.filterToken] as PdfArray;
							capsuleScriptFilter.ChangeResource(keywordsIDFilter);
						}
						else
						{
							// Only the existing sibling is a leaf; it is converted first, then
							// takes the incoming node's children.
							PdfDictionary caption = ConditionLayout.DeleteDomain(capsuleScript);
							JoinStub(capsuleScript);

							capsuleScriptFilter = capsuleScript[AspectSettings.filterToken] as PdfArray;
							capsuleScriptFilter.ChangeResource(keywordsIDFilter);
						}

						notFoundName = false;
						break;
					}
				}

				// No sibling had the name, so the node is added as a new sibling.
				if (notFoundName)
				{
					windowAvailable.CheckDeployment(keywordsID);
				}
			}
		}

		/// <summary>
		/// Called after ConditionLayout.DeleteDomain: reads the node's first child from filterToken
		/// and, in that child's lockCollection dictionary, replaces the first rootName entry equal
		/// to the node with the child itself. The rootName array is created when missing; without
		/// lockCollection nothing changes. Expects a non-empty filterToken array.
		/// </summary>
		private void JoinStub(PdfDictionary keywordsID)
		{
			PdfArray componentIDInfo = keywordsID[AspectSettings.filterToken] as PdfArray;

			PdfDictionary targetInfo = componentIDInfo[0] as PdfDictionary;


			PdfDictionary stubInfo = targetInfo[AspectSettings.lockCollection] as PdfDictionary;

			if (stubInfo != null)
			{
				PdfArray stubFilter = stubInfo[AspectSettings.rootName] as PdfArray;

				if (stubFilter == null)
				{
					stubFilter = new PdfArray();
					stubInfo[AspectSettings.rootName] = stubFilter;
				}

				for (int i = 0; i < stubFilter.JoinTextFile; i += 1)
				{
					if (stubFilter[i] == keywordsID)
					{
						stubFilter[i] = targetInfo;
						break;
					}
				}
			}
		}
	}

	public class MethodSettings
	{
		/// <summary>
		/// All items share one HashSet, so a dictionary reached from several items appears only
		/// once.
		/// </summary>
		internal static HashSet<PdfDictionary> ExtractControl(ClientSerializer keywordsID, bool windowAvailable, bool firstCategory)
		{
			HashSet<PdfDictionary> output = new HashSet<PdfDictionary>();
			for (int i = 0; i < keywordsID.ExitTemplate.Count; i += 1)
				MethodSettings.SearchFile(keywordsID.ExitTemplate[i], windowAvailable, firstCategory, output);

			return output;
		}

		/// <summary>
		/// Starts at the captionHeader dictionary of the item's HideNode and returns the same set
		/// it was given, unchanged when the item has no such dictionary.
		/// </summary>
		internal static HashSet<PdfDictionary> SearchFile(FileLayout keywordsID, bool windowAvailable, bool firstCategory, HashSet<PdfDictionary> lastHandler)
		{
			PdfDictionary model = keywordsID.HideNode[AspectSettings.captionHeader] as PdfDictionary;

			if (model != null)
				RebuildToolbar(model, windowAvailable, firstCategory, lastHandler);

			return lastHandler;
		}

		/// <summary>
		/// Visits the addressInstance entries at this level, then recurses into the captionHeader
		/// dictionary of each lineInstance child. windowAvailable admits entries for which
		/// ToggleDialog is true and firstCategory those for which it is false; with both flags set
		/// every entry dictionary is added, with neither none.
		/// </summary>
		private static void RebuildToolbar(PdfDictionary keywordsID, bool windowAvailable, bool firstCategory, HashSet<PdfDictionary> lastHandler)
		{
			PdfDictionary keywordsType = keywordsID[AspectSettings.addressInstance] as PdfDictionary;

			if (keywordsType != null)
			{
				string[] keys = keywordsType.HideNode;
				foreach (string key in keys)
				{
					PdfDictionary @event = keywordsType[key] as PdfDictionary;

					if (@event != null)
					{
						bool newLockInitialized = MethodSettings.ToggleDialog(@event);

						if(newLockInitialized == false && firstCategory == true)
						{
							bool result = lastHandler.Add(@event);
						}

						if (newLockInitialized && windowAvailable)
						{
							bool result = lastHandler.Add(@event);
						}
					}
				}
			}

			PdfDictionary captionDependencies = keywordsID[AspectSettings.lineInstance] as PdfDictionary;

			if (captionDependencies != null)
			{
				string[] keys = captionDependencies.HideNode;
				foreach (string key in keys)
				{
					PdfDictionary result = captionDependencies[key] as PdfDictionary;
					if (result != null)
					{
						PdfDictionary value = result[AspectSettings.captionHeader] as PdfDictionary;
						if (value != null)
							MethodSettings.RebuildToolbar(value, windowAvailable, firstCategory, lastHandler);
					}
				}
			}
		}

		/// <summary>
		/// Reads the nextName dictionary from the entry, or else from the first element of its
		/// queryAvailable array, and reports whether it holds firstNames, lastCaption or
		/// timerHeader. With no nextName dictionary at either place the result is true. Example:
		/// only lastCaption present gives true; none of the three gives false.
		/// </summary>
		private static bool ToggleDialog(PdfDictionary keywordsID)
		{
			bool output = true;

			PdfDictionary displayProperties = keywordsID[AspectSettings.nextName] as PdfDictionary;
			if (displayProperties == null)
			{
				PdfArray displayCondition = keywordsID[AspectSettings.queryAvailable] as PdfArray;

				if (displayCondition != null)
				{
					keywordsID = displayCondition[0] as PdfDictionary;
					if (keywordsID != null)
					{
						displayProperties = keywordsID[AspectSettings.nextName] as PdfDictionary;
					}
				}
			}

			if (displayProperties != null)
				output = displayProperties[AspectSettings.firstNames] != null || displayProperties[AspectSettings.lastCaption] != null || displayProperties[AspectSettings.timerHeader] != null;

			return output;
		}
	}

	internal class StreamStack
	{
		/// <summary>
		/// Returns a new dictionary of the same kind whose rootName and timerToken arrays are new
		/// arrays, so adding or removing elements there does not touch the argument; all other
		/// values remain shared objects.
		/// </summary>
		internal static PdfDictionary ExtractControl(PdfDictionary keywordsID)
		{
			keywordsID = StreamStack.SearchFile(keywordsID);

			StreamStack.RebuildToolbar(keywordsID);
			StreamStack.ToggleDialog(keywordsID);

			return keywordsID;
		}

		/// <summary>
		/// Shallow copy: every key and value goes into a new ReferenceManager when the argument is
		/// one, otherwise into a plain PdfDictionary, and the values are the same objects.
		/// </summary>
		internal static PdfDictionary SearchFile(PdfDictionary keywordsID)
		{
			PdfDictionary output = keywordsID is ReferenceManager ? new ReferenceManager() : new PdfDictionary();

			foreach (KeyValuePair<GroupEditor, PdfObject> obj in keywordsID.QuoteCondition)
			{
				output[obj.Key] = obj.Value;
			}

			return output;
		}

		/// <summary>
		/// Child lists are copied one level down. Any element that is neither a PdfDictionary nor
		/// a ObjectReference is dropped from the new array.
		/// </summary>
		internal static void RebuildToolbar(PdfDictionary keywordsID)
		{
			// Each child dictionary becomes a shallow copy via SearchFile, while ObjectReference
			// elements are kept as the same objects.
			PdfArray rootFilter = keywordsID[AspectSettings.rootName] as PdfArray;

			if (rootFilter != null)
			{
				PdfArray newFilter = new PdfArray();

				for (int i = 0; i < rootFilter.JoinTextFile; i += 1)
				{
					PdfDictionary rootChildInfo = rootFilter[i] as PdfDictionary;

					if (rootChildInfo != null)
					{
						rootChildInfo = SearchFile(rootChildInfo);
						newFilter.CheckDeployment(rootChildInfo);
						continue;
					}

					ObjectReference rootTextInfo = rootFilter[i] as ObjectReference;

					if (rootTextInfo != null)
					{
						newFilter.CheckDeployment(rootTextInfo);
					}
				}

				keywordsID[AspectSettings.rootName] = newFilter;
			}
		}

		internal static void ToggleDialog(PdfDictionary keywordsID)
		{
			// Unlike rootName, every timerToken element is kept and none is copied; only the array
			// itself is new.
			PdfArray queryFilter = keywordsID[AspectSettings.timerToken] as PdfArray;

			if (queryFilter != null)
			{
				PdfArray newFilter = new PdfArray();

				for (int i = 0; i < queryFilter.JoinTextFile; i += 1)
				{
					newFilter.CheckDeployment(queryFilter[i]);
				}
				keywordsID[AspectSettings.timerToken] = newFilter;
			}
		}
	}
}
