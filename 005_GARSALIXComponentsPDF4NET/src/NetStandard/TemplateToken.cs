namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>PDF Indirect Reference Object</summary>
    /// <remarks>
    /// PDF Indirect Reference Objects contains Object number and Generation Number
    /// Objects in PDF are usually Specified as Indirect objects,So while writing
    /// An object we write the Indirect object definition in the form of
    /// ref n g R where ref is the Keyword R is the Indicator,
    /// n is the object number g is the Generation
    /// </remarks>
    internal class TemplateToken : Core.Cos.PDFCosObject, RegistryFactory
    {
        /// <summary>Indirect Object Represents the actual object</summary>
        private Core.Cos.PDFCosObject activeManager;

        /// <summary>The Object Number specified for an actual object</summary>
        private long parentSyncObject;

        /// <summary>The Generation Number specified for an actual object</summary>
        private long currentHandler;

        /// <summary>Save context ID of the last object number assignment</summary>
        private int variableInstance;

        /// <summary>Save context ID of the last write</summary>
        private int parentUri;

        /// <summary>Save context ID of the last process check</summary>
        private int filterMap;

        /// <summary>Constructor For Initialization</summary>
        internal TemplateToken(Core.Cos.PDFCosObject activeManager)
        {
            // Marked as a container so writers treat it as an indirect wrapper, not a direct
            // value.
            activeVersion = GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObjectType.CosContainer;
            this.activeManager = activeManager;
        }

        /// <summary>
        /// get the Indirect Object
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject PublishDatabase
        {
            get
            {
                return activeManager;
            }
        }

        /// <summary>
        /// Setter is empty, so assignments through Number are ignored; use DisableCondition.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public long Number
        {
            set { }
            get { return DisableCondition; }
        }

        /// <summary>
        /// get and set the Object Number
        /// </summary>
        internal long DisableCondition
        {
            set
            {
                parentSyncObject = value;
            }
            get { return parentSyncObject; }
        }

        /// <summary>
        /// get and set the Generation Number
        /// </summary>
        internal long DisconnectConfig
        {
            set
            {
                currentHandler = value;
            }
            get { return currentHandler; }
        }

        /// <summary>
        /// Compute The object number for each iteration (entering WriteObject of the document)
        /// as the Iterative of objects(eg:if we need to write ten objects we call WriteObject 10 times).
        /// </summary>
        internal long BuildEmulator(QueueOptions activeManager, long parentSyncObject)
        {
            // The number is assigned once per save context; repeated calls in the same context
            // leave it and the counter unchanged.
            if (activeManager.AddProcess != variableInstance)
            {
                variableInstance = activeManager.AddProcess;

                this.parentSyncObject = parentSyncObject;
                // Only the local copy advances, so the caller receives the next free number while
                // this object keeps the one just assigned.
                parentSyncObject++; // Setting up the object number
            }
            return parentSyncObject;
        }

        /// <summary>
        /// Checks whether the object has not yet been processed in the given save context
        /// and marks it as processed.
        /// </summary>
        /// <param name="saveContext">save context</param>
        public bool ProcessObject(Object saveContext)
        {
            QueueOptions queueOptions = saveContext as QueueOptions;
            // True only on the first call per save context; the stored ID is updated either way.
            bool flag = !(filterMap == queueOptions.AddProcess);
            filterMap = queueOptions.AddProcess;

            return flag;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumber(Object saveContext, long objectNumber)
        {
            return BuildEmulator(saveContext as QueueOptions, objectNumber);
        }

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public long AssignObjectNumberNoCheck(Object saveContext, long objectNumber)
        {
            // Always reassigns, even if a number was already given in this context.
            variableInstance = (saveContext as QueueOptions).AddProcess;
            parentSyncObject = objectNumber;
            return ++objectNumber;
        }

        internal override void InsertTreeNode(QueueOptions activeManager, long parentSyncObject)
        {
            // Writes the wrapped object at most once per save context, so shared references
            // produce one body.
            if (activeManager.AddProcess != parentUri)
            {
                parentUri = activeManager.AddProcess;

                Stream stream = activeManager.ConnectQueue;
                // Records the byte offset of this object number, for use in the cross-reference
                // table.
                activeManager.ConnectResource[this.parentSyncObject] = stream.Position;
                AspectType.OpenIcon(stream, new long[] { this.parentSyncObject });
                // Header goes before the body and the trailer after it, so the wrapped object's
                // output sits between them.
                stream.Write(Core.Cos.PDFCosObject.optionsHeader, 0, Core.Cos.PDFCosObject.optionsID);
                PublishDatabase.InsertTreeNode(activeManager, this.parentSyncObject);
                stream.Write(Core.Cos.PDFCosObject.variableLength, 0, Core.Cos.PDFCosObject.logInstance);
            }
        }

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public void Write(Object saveContext, long objectNumber)
        {
            InsertTreeNode( saveContext as QueueOptions, objectNumber );
        }

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public void WriteNoCheck(Object saveContext, long objectNumber)
        {
            // Despite the name, this still runs the once-per-context check in InsertTreeNode.
            InsertTreeNode( saveContext as QueueOptions, objectNumber );
        }
    }
}
