/*
 * Wraps another COS object so it can be written as a numbered object during a save pass. It
 * records an object number and the file offset, then writes the number, a header byte block, the
 * wrapped object and a closing byte block. Separate EditPath markers make numbering, processing
 * and writing each happen once per pass.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Wrapper class for indirect references.
    /// This object is only used temporarily, it needed to hold object number and file position of the 
    /// object being saved, so we can count a total size of the saved object.
    /// </summary>
    internal class DomainInvoker : PDFCosObject, ResourceManager
    {
        /// <summary>
        /// The object whose body is written inside this wrapper.
        /// </summary>
        PDFCosObject managerMap;
        /// <summary>
        /// Object number assigned for the current pass; the offset table uses it as its key.
        /// </summary>
        long messageCount = 0;
        long managerPosition = 0;
        /// <summary>
        /// EditPath of the pass that last assigned a number.
        /// </summary>
        int activeWindow;
        /// <summary>
        /// EditPath of the pass that last wrote this object.
        /// </summary>
        int urlDisposed;
        /// <summary>
        /// EditPath last seen by ProcessObject.
        /// </summary>
        int propStoreDisposed;

        internal DomainInvoker(PDFCosObject val)
        {
            this.nextLock = PDFCosObjectType.CosContainer;
            this.managerMap = val;
        }
        internal PDFCosObject FreeStream
        {
            get { return managerMap; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public long Number
        {
            get
            {
                return FreeEditor;
            }
            // Assignments are ignored; the number changes only through FreeEditor or the
            // assignment methods.
            set { }
        }

        internal long FreeEditor
        {
            get { return messageCount; }
            set
            {
                messageCount = value;
            }
        }

        internal long ConnectStub
        {
            get { return managerPosition; }
            set { managerPosition = value; }
        }

        /// <summary>
        /// Takes objectNumber only on the first call in a pass and returns the next free number.
        /// For example, passed 7 in a new pass, it keeps 7 and returns 8. A second call in the same
        /// pass returns 7 unchanged.
        /// </summary>
        internal long RebuildSolution(MethodSite saveContext, long objectNumber)
        {

            if (saveContext.EditPath != activeWindow)
            {
                activeWindow = saveContext.EditPath;
                messageCount = objectNumber;
                objectNumber++;
            }
            return objectNumber;
        }


        /// <summary>
        /// Returns true the first time a pass is seen and false on repeats, recording the pass
        /// either way.
        /// </summary>
        public bool ProcessObject(object saveContext)
        {
            MethodSite context = saveContext as MethodSite;
            bool b = !(propStoreDisposed == context.EditPath);
            propStoreDisposed = context.EditPath;
            return b;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public long AssignObjectNumber(object saveContext, long objectNumber)
        {
            return RebuildSolution(saveContext as MethodSite, objectNumber);
        }

        /// <summary>
        /// Always takes the number and returns it plus one, even if this pass already numbered the
        /// object, and marks the pass as numbered.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public long AssignObjectNumberNoCheck(object saveContext, long objectNumber)
        {
            MethodSite context = saveContext as MethodSite;
            activeWindow = context.EditPath;
            messageCount = objectNumber;
            return ++objectNumber;
        }

        /// <summary>
        /// The second argument is ignored; FreeEditor is used instead.
        /// </summary>
        internal override void SaveDirectory(MethodSite ctx, long notUsed)
        {
            if (ctx.EditPath != urlDisposed)
            {
                urlDisposed = ctx.EditPath;
                // Stored before any bytes are written, so the recorded offset points at the start
                // of the object.
                ctx.InsertDisk[FreeEditor] = ctx.UncheckAspect.Position;
                ToolboxService.ToggleFunction(ctx.UncheckAspect, new long[] { FreeEditor });

                ctx.UncheckAspect.Write(PDFCosObject.childOptions, 0, PDFCosObject.rootUserData);

                // Passes this wrapper's number down, so number-dependent output in the wrapped
                // object (for example PDFCosBinaryString hands it to CleanProcess) uses it.
                this.FreeStream.SaveDirectory(ctx, FreeEditor);

                ctx.UncheckAspect.Write(PDFCosObject.idCache, 0, PDFCosObject.namesCollection);


            }
            
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Write(object saveContext, long objectNumber)
        {
            SaveDirectory(saveContext as MethodSite, objectNumber);
        }

        /// <summary>
        /// Still goes through the once-per-pass check in SaveDirectory.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void WriteNoCheck(object saveContext, long objectNumber)
        {
            this.SaveDirectory(saveContext as MethodSite, objectNumber);
        }
    }



}
