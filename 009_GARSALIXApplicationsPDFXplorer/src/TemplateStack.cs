/*
 * Writes a stream-backed object to an output and records a length. ReplaceGroup decides whether to
 * write and then calls UnregisterLine. UnregisterLine records where this object starts, writes
 * framing tokens around the reduced form, and lets the optional logList callback write data from
 * the held stream. It then stores the number of bytes the callback wrote in the SelectionService
 * that the constructor created. When the ownership flag is set, the held stream is disposed after
 * writing.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
	class TemplateStack : BookmarkStack {
		protected System.IO.Stream dataPosition;
		bool wrapperID;
		internal EmulatorHelper logList;
		internal TemplateStack(System.IO.Stream wrapperSet, bool colorInitialized) {
			this.dataPosition = wrapperSet;
			this.wrapperID = colorInitialized;
			SelectionService freeServerProvider = new SelectionService();
			BookmarkScope fileStore = new BookmarkScope(freeServerProvider);
			// UnregisterLine later fills the SelectionService inside this scope with the measured
			// length, so this entry must stay a BookmarkScope wrapping a SelectionService.
			this[ActivitySite.nodeCount] = (ServerCollection)fileStore;
		}
		internal bool ViewTextFile {
			get {
				return wrapperID;
			}
			set {
				wrapperID = value;
			}
		}
		public override string ToString() {
			object[] formatArgs = new object[FileStream.ProcessOutline(1643279)];
			formatArgs[FileStream.ProcessOutline(1643283)] = this.ChangeFunction;
			formatArgs[FileStream.ProcessOutline(1643287)] = this.RemoveActivator;
			formatArgs[FileStream.ProcessOutline(1643291)] = base.ToString();
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(450381), formatArgs);
		}
		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized) {
			bool shouldWrite;
			// When EditProcess is set or the output's AttachControl is false, writing depends on
			// whether the output's ResolveControl equals the captionToken saved by an earlier
			// write; otherwise a fixed lookup decides.
			if (EditProcess || !wrapperSet.AttachControl) {
				shouldWrite = (wrapperSet.ResolveControl == captionToken ? 1 : 0) == FileStream.ProcessOutline(1643295);
			} else {
				shouldWrite = FileStream.ProcessOutline(1643299) != 0;
			}
			if (shouldWrite) {
				UnregisterLine(wrapperSet, colorInitialized);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void UnregisterLine(object wrapperSet, long colorInitialized) {

			// The as-cast gives null for any other type, and the next line then throws
			// NullReferenceException.
			EmulatorStack freeStack = wrapperSet as EmulatorStack;
			// ReplaceGroup compares against this saved value on later calls.
			this.captionToken = freeStack.ResolveControl;
			// Records where this object starts in the output, keyed by ChangeFunction.
			freeStack.FindStore[this.ChangeFunction] = freeStack.AddPage.Position;
			long[] offsets = new long[FileStream.ProcessOutline(1643303)];
			offsets[FileStream.ProcessOutline(1643307)] = this.ChangeFunction;
			GARSALIX.Applications.PDFXplorer.BitmapHelper.DetachSolution(freeStack.AddPage, offsets);
			freeStack.AddPage.Write(ServerCollection.activeUserData, FileStream.ProcessOutline(1643311), ServerCollection.valuesCache);

			Reduce(freeStack, this.ChangeFunction);
			freeStack.AddPage.Write(ServerCollection.fontAvailable, FileStream.ProcessOutline(1643315), ServerCollection.currentVersion);

			// This position and sStart bracket only what logList writes, so with no callback the
			// stored length is zero.
			long implementationByCommand = freeStack.AddPage.Position;

			if (logList != null) {
				logList.Invoke(this.dataPosition, freeStack, this.ChangeFunction);
			}

			long sStart = freeStack.AddPage.Position;

			freeStack.AddPage.Write(ServerCollection.activeWrapper, FileStream.ProcessOutline(1643319), ServerCollection.syncObjectToken);
			freeStack.AddPage.Write(ServerCollection.lastReason, FileStream.ProcessOutline(1643323), ServerCollection.userDataPosition);

			BookmarkScope completeSection = this[ActivitySite.nodeCount] as BookmarkScope;
			SelectionService implement = completeSection.FindPciture as SelectionService;

			implement.CopyComponent = sStart - implementationByCommand;


			if (wrapperID) {
				// The held stream is disposed only when the constructor's flag was true; otherwise
				// the caller keeps ownership of it.
				dataPosition.Dispose();
			}
		}
	}
}
