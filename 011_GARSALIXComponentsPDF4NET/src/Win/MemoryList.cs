using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Rendition action: plays, stops, pauses or resumes media through the R, AN and OP entries of
    /// its COS dictionary.
    /// </summary>
    class MemoryList : PDFAction 
    {
        protected ProjectEventArgs syncObjectDisposed = null;

        /// <summary>
        /// New actions start as a play operation (OP 0) with a fresh rendition and an empty Next
        /// entry.
        /// </summary>
        internal MemoryList()
            : this(new PDFCosDictionaryContainer())
        {
            this.CosAction[PDFNames.Type] = PDFNames.Action;
            this.CosAction[PDFNames.S] = PDFNames.Rendition;
            this.DisposeRegistry = new ProjectEventArgs();
            this.CloseMemory = 0;
            this.CosAction[PDFNames.Next] = null;
        }

        /// <summary>
        /// Wraps an existing dictionary; the rendition is read only when R holds a dictionary
        /// container, otherwise it stays null.
        /// </summary>
        internal MemoryList(PDFCosDictionary userDataAvailable)
            : base(userDataAvailable)
        {
            PDFCosDictionaryContainer container = userDataAvailable[PDFNames.R] as PDFCosDictionaryContainer;
            if (container != null)
            {
                this.syncObjectDisposed = new ProjectEventArgs(container);
            }
        }         
        
        /// <summary>
        /// The rendition played by this action, stored in the R entry.
        /// </summary>
        internal ProjectEventArgs DisposeRegistry
        {
            get
            {
                return this.syncObjectDisposed;
            }
            set
            {
                // Keeps the field and the R entry in step; assigning null removes R instead of
                // leaving a stale reference.
                this.syncObjectDisposed = value;
                if (this.syncObjectDisposed != null)
                {
                    this.CosAction[PDFNames.R] = this.syncObjectDisposed.BatchBuildPath;
                }
                else
                {
                    this.CosAction[PDFNames.R] = null;
                }
            }
        }  
        
        /// <summary>
        /// The AN attribute is a required for rendition action. The rendition object identifies the target object 
        /// on which the rendition is to be played. Its value is an indirect reference to a rendition annotation,
        /// which is an instance of the PDFScreenAnnotation class.
        /// </summary>
        internal PDFScreenAnnotation FreePackage
        {
            set
            {
                // Stores the annotation's own object, so the action points at that annotation
                // rather than at a copy; a null value is not guarded here.
                this.CosAction[PDFNames.AN] = value.OpenLine;
            }
        } 
  
         
        /// <summary>
        /// OP is a required integer value in rendition action.
        /// <para>An integer from 0 to 4 specifying the operation to be performed by this rendition action.
        /// <br>0       Play the rendition contained in the R entry. </br>
        /// <br>1       Stop any active rendition that is associated with the target 
        ///             of rendition action <c>AN</c>.</br>   
        /// <br>2       Pause any active rendition that is associated with the target
        ///             of rendition action <c>AN</c>.</br> 
        /// <br>3       Resume any active rendition that is associated with the target 
        ///             of rendition action <c>AN</c>.</br> 
        /// <br>4       Play the rendition contained in the <c>R</c> entry, but only if 
        ///             there is no other active rendition associated with the target 
        ///             of the <c>AN</c>action. </br>           
        /// </para> 
        /// </summary>
        internal int CloseMemory
        {
            get
            {
                // Reads OP with a default of 0, so a dictionary without OP reports the play
                // operation.
                return this.CosAction.UpdateTemplate(ConditionType.CloneToolbox(80179), 0);
            }
            set
            {
                this.CosAction[PDFNames.OP] = new PDFCosNumber(value);
            }
        }        
    }
}
