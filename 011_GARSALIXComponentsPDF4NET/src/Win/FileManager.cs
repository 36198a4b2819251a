/*
 * Presents an external System.IO.Stream as a PDF stream object that the save code can write. The
 * Length entry is a DomainInvoker around a number, so its value can be set once the body size is
 * known. The body bytes come from the currentManager delegate. After writing, Length is set to the
 * number of bytes that delegate produced.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class serves to save single PDF object onto disk. Cos documents 
    /// saving code works with Streams and we have to make some trick to wrap
    /// object into the stream.
    /// </summary>
    internal class FileManager : PDFCosStream
    {
        /// <summary>
        /// Source stream, passed unchanged to the writing delegate.
        /// </summary>
        protected System.IO.Stream previousAddress;
        /// <summary>
        /// When true, the source stream is disposed after the body is written; otherwise the caller
        /// keeps ownership.
        /// </summary>
        private bool variableID;
        /// <summary>
        /// Writes the body, called with the source stream, the save context and this object's
        /// number.
        /// </summary>
        internal SolutionLayout currentManager;

        internal FileManager(System.IO.Stream handler, bool disposeAddress)
            : base()
        {
            this.previousAddress = handler;
            this.variableID = disposeAddress;

            // The number inside starts empty and is overwritten in WriteNoCheck with the measured
            // body length.
            DomainInvoker length = new DomainInvoker(new PDFCosNumber());
            this[PDFNames.Length] = (PDFCosObject)length;
        }

        internal bool PublishProcess
        {
            get { return variableID; }
            set { variableID = value; }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                TreeNodeStack.SortEmulator(565365), new object[] { FreeEditor, SequenceNumber, base.ToString() });
        }

        /// <summary>
        /// Writes only when EnableDockingPane is set or the context's HideReference is false, and
        /// at most once per pass.
        /// </summary>
        internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
        {
            if (this.EnableDockingPane || saveContext.HideReference == false)
                if (saveContext.EditPath != saveContextID)
                    WriteNoCheck(saveContext, objectNumber);

        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            MethodSite saveContext = saveContextObj as MethodSite;

            // Recorded before writing, so later SaveDirectory calls in the same pass skip this
            // stream.
            saveContextID = saveContext.EditPath;

            // The offset table entry is filled before the number and header are written, so it
            // marks where the object begins.
            saveContext.InsertDisk[FreeEditor] = saveContext.UncheckAspect.Position;
            ToolboxService.ToggleFunction(saveContext.UncheckAspect, new long[]{FreeEditor});
            saveContext.UncheckAspect.Write(PDFCosObject.childOptions, 0, PDFCosObject.rootUserData);

            this.DisconnectBitmap(saveContext, FreeEditor);
            saveContext.UncheckAspect.Write(PDFCosObject.addressHandle, 0, PDFCosObject.line);

            //Save positions and Length value in temp object
            long position = saveContext.UncheckAspect.Position;

            // With no delegate, nothing is written here and Length becomes 0.
            if (this.currentManager != null)
                this.currentManager(this.previousAddress, saveContext, this.FreeEditor);

            // Length is this position minus the one taken before the delegate ran, so the closing
            // bytes written next are not counted. For example, 1000 before and 1450 after gives
            // 450.
            long endPosition = saveContext.UncheckAspect.Position;

            saveContext.UncheckAspect.Write(PDFCosObject.previousLine, 0, PDFCosObject.reasonDisposed);   //EOL
            saveContext.UncheckAspect.Write(PDFCosObject.idCache, 0, PDFCosObject.namesCollection);   //ENDOBJ

            //Update the value for Length key in the stream dictionary with the written size
            (((this[PDFNames.Length] as DomainInvoker).FreeStream) as PDFCosNumber).Value = endPosition - position;

            //Dispose stream
            if (this.variableID)
                this.previousAddress.Dispose();

        }
    }
}
