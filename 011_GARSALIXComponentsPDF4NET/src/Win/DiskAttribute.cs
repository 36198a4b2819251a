/*
 * Wraps another COS object so it is written as its own numbered object during a save. Each save
 * pass is identified by the PaneInfo context's NavigateTreeNode id. Join or AssignObjectNumber
 * gives the wrapper a number the first time it sees a context. JoinAspect then writes the wrapper
 * once per context: it records the stream position under that number and writes the wrapped object
 * between two fixed byte runs.
 */
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DiskAttribute : PDFCosObject, StreamSet
	{
		private PDFCosObject wrappedObject;
		private long objectNumberValue;
		private long publishActionValue;
		/// <summary>
		/// These hold the context ids last seen by assigning, writing and processing, so a repeated
		/// call within the same pass does nothing.
		/// </summary>
		private int lastAssignContextId;
		private int lastWriteContextId;
		private int lastProcessContextId;
		internal DiskAttribute(PDFCosObject cosObject)
		{
			base.containerList = PDFCosObjectType.CosContainer;
			this.wrappedObject = cosObject;
		}
		internal PDFCosObject UpdateMemory
		{
			get
			{
				return this.wrappedObject;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long Number
		{
			get
			{
				return this.NavigatePath;
			}
			set
			{
			}
		}
		internal long NavigatePath
		{
			get
			{
				return this.objectNumberValue;
			}
			set
			{
				this.objectNumberValue = value;
			}
		}
		internal long PublishAction
		{
			get
			{
				return this.publishActionValue;
			}
			set
			{
				this.publishActionValue = value;
			}
		}
		/// <summary>
		/// If the context id is 5, the last id is 3 and nextNumber is 10, the wrapper takes 10 and
		/// 11 is returned. A second call with id 5 returns 10 unchanged.
		/// </summary>
		internal long Join(PaneInfo context, long nextNumber)
		{
			if (context.NavigateTreeNode != this.lastAssignContextId)
			{
				this.lastAssignContextId = context.NavigateTreeNode;
				this.objectNumberValue = nextNumber;
				nextNumber += 1L;
			}
			return nextNumber;
		}
		public bool ProcessObject(object saveContext)
		{
			PaneInfo paneInfo = saveContext as PaneInfo;
			// This is true only on the first call for a context id. The id is stored either way.
			bool result = this.lastProcessContextId != paneInfo.NavigateTreeNode;
			this.lastProcessContextId = paneInfo.NavigateTreeNode;
			return result;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long AssignObjectNumber(object saveContext, long objectNumber)
		{
			return this.Join(saveContext as PaneInfo, objectNumber);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long AssignObjectNumberNoCheck(object saveContext, long objectNumber)
		{
			// Unlike Join, this reassigns the number even for a context it has already seen.
			this.lastAssignContextId = (saveContext as PaneInfo).NavigateTreeNode;
			this.objectNumberValue = objectNumber;
			return objectNumber += 1L;
		}
		internal override void JoinAspect(PaneInfo context, long objectNumber)
		{
			if (context.NavigateTreeNode != this.lastWriteContextId)
			{
				this.lastWriteContextId = context.NavigateTreeNode;
				// The position is captured before any bytes are written, so the stored offset
				// points at the object's start.
				context.DisposeMemory[this.objectNumberValue] = context.TestIcon.Position;
				ProcessList.FindMenu(context.TestIcon, new long[]
				{
					this.objectNumberValue
				});
				context.TestIcon.Write(PDFCosObject.firstUri, 0, PDFCosObject.managerCache);
				this.UpdateMemory.JoinAspect(context, this.objectNumberValue);
				context.TestIcon.Write(PDFCosObject.variableMap, 0, PDFCosObject.generatorAvailable);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Write(object saveContext, long objectNumber)
		{
			// Both Write and WriteNoCheck go through JoinAspect's check, so neither writes again
			// for a context already written.
			this.JoinAspect(saveContext as PaneInfo, objectNumber);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void WriteNoCheck(object saveContext, long objectNumber)
		{
			this.JoinAspect(saveContext as PaneInfo, objectNumber);
		}
	}
}
