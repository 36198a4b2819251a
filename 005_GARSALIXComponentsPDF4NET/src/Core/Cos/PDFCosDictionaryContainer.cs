using System.Collections.Generic;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// DictionaryEncapsulation with container information in PDF document.
	/// </summary>
	public class PDFCosDictionaryContainer : PDFCosDictionary, RegistryFactory
	{
        private long objNumber;
        private long genNumber;
        /// <summary>
        /// Object number read from the source file. 0 means the object was not parsed from a file.
        /// </summary>
        private long parsedObjNumber;

        public PDFCosDictionaryContainer()
		{
			parsedObjNumber = 0;
            this.activeVersion = PDFCosObjectType.Cos;
		}

		internal PDFCosDictionaryContainer(Dictionary<PDFCosName, PDFCosObject> items)
            : base(items)
		{
            this.parsedObjNumber = 0;
            this.activeVersion = PDFCosObjectType.Cos;
		}

		internal PDFCosDictionaryContainer(params PDFCosObject[] items)
            : base(items)
		{
            this.parsedObjNumber = 0;
            this.activeVersion = PDFCosObjectType.Cos;			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosDictionaryContainer(PDFCosDictionary dictionary)
		{
            this.parsedObjNumber = 0;
            this.activeVersion = PDFCosObjectType.Cos;

			// Entries are copied one by one through the string indexer; values are shared, not
			// cloned.
			foreach (string key in dictionary.Keys)
			{
				this[key] = dictionary[key];
			}

            // Cleared after copying, so a container built from a dictionary does not start out
            // changed.
            this.UpdateTemplate = false;
		}

		internal long ObjectNumber { get { return this.objNumber; } }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long Number
		{
			get
			{
                return this.objNumber;
			}
            // Setting does nothing; the number changes only through the assignment methods.
            set
            {
            }
		}
		
		/// <summary>
		/// Gets or sets object no in the pdf file.
		/// </summary>
		internal long DisableCondition
		{
			get
			{
                return this.objNumber;
			}
			set
			{
                this.objNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets generation no in the pdf file.
		/// </summary>
		internal long DisconnectConfig
		{
			get
			{
                return this.genNumber;
			}
			set
			{
                this.genNumber = value;
			}
		}

        internal long ShowPath
		{
			get
			{
                return this.parsedObjNumber;
			}
			set
			{
                this.parsedObjNumber = value;
			}
		}

        private long originalObjNumber;
        /// <summary>
        /// Gets or sets the original object number of the objects.
        /// </summary>
        public long OriginalObjectNumber
        {
            get
            {
                return this.originalObjNumber;
            }

            internal set
            {
                this.originalObjNumber = value;
            }
        }

        internal override void EnablePciture()
        {
            this.DetachResource.Clear();
        }

        protected int setObjectNumberContextID;

        internal virtual long BuildEmulator(QueueOptions options, long savedObjectNumber)
        {
            // Numbers are assigned at most once per save pass, so an object reachable along
            // several paths keeps the first number it gets.
            if (options.AddProcess != this.setObjectNumberContextID)
            {
                this.setObjectNumberContextID = options.AddProcess;

                // Without ResolveContext, new consecutive numbers are given out. With it, the
                // parsed number is kept and only new objects take the next free one.
                if (!options.ResolveContext)
                {
                    this.objNumber = savedObjectNumber;
                    // Example: if savedObjectNumber is 7, this object gets 7 and the method
                    // returns 8.
                    savedObjectNumber++;
                }
                else if (this.parsedObjNumber == 0)
                {
                    this.objNumber = savedObjectNumber;
                    savedObjectNumber++;
                }
                else
                    this.objNumber = this.parsedObjNumber;
            }
            return savedObjectNumber;
        }

        protected int processContextID = 0;
        /// <summary>
        /// check if this object is processed against the context object.
        /// It sets the given context to be processed.
        /// </summary>
        public bool ProcessObject(object saveContext)
        {
            QueueOptions options = saveContext as QueueOptions;
            // True only on the first call for a given pass; every later call in the same pass
            // returns false.
            bool retVal = this.processContextID != options.AddProcess;
            this.processContextID = options.AddProcess;
            return retVal;
        }

        /// <summary>
        /// Check if this instance is processed with in this context.
        /// </summary>
        internal bool ViewStub(int hashcode)
        {
            return this.processContextID == hashcode;
        }

        /// <summary>
        /// IndirectObject will assign sequence of object no(s) to the container.
        /// </summary>
        /// <param name="saveContext">Context object(e.g. save options of the document)</param>
        /// <param name="objectNumber">the starting object number to be assigned.</param>
        /// <returns>the next free object number.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumber(object saveContext, long objectNumber)
        {
            return this.BuildEmulator(saveContext as QueueOptions, objectNumber);
        }

        /// <summary>
        /// IndirectObject will assign object no. without versioning control.
        /// </summary>
        /// <param name="saveContext">Context object(e.g. save options of the document)</param>
        /// <param name="objectNumber">the object number to be assigned.</param>
        /// <returns>the next free object number.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumberNoCheck(object saveContext, long objectNumber)
        {
            // The pass is recorded, so a later BuildEmulator in the same pass keeps this number.
            this.setObjectNumberContextID = (saveContext as QueueOptions).AddProcess;
            this.objNumber = objectNumber;
            return ++objectNumber;
        }
        
        protected int saveContextID = 0;
        
        internal override void InsertTreeNode(QueueOptions options, long fileOffset)
        {
            // Written when changed, when ResolveContext is off, or when the number differs from
            // the parsed one. An unchanged object that keeps its number is skipped.
            if (this.UpdateTemplate
                || !options.ResolveContext 
                || this.ShowPath != this.DisableCondition)
            {
                // Each container is written at most once per pass.
                if (options.AddProcess != saveContextID)
                {
                    WriteNoCheck(options, fileOffset);
                }
            }
        }

        /// <summary>
        /// Result of the write with versioning control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Write(object saveContext, long objectNumber)
        {
            this.InsertTreeNode(saveContext as QueueOptions, objectNumber);
        }                
        /// <summary>
        /// Result of the write without checking update or versioning control
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            QueueOptions options = saveContextObj as QueueOptions;

            // The pass is recorded before writing, so a reference back to this object during the
            // write does not cause a second write.
            this.saveContextID = options.AddProcess;

            // The stream offset is recorded under the object number before the header is written,
            // so the offset points at the start of the object.
            options.ConnectResource[this.objNumber] = options.ConnectQueue.Position;
            AspectType.OpenIcon(options.ConnectQueue, this.objNumber);
            options.ConnectQueue.Write(PDFCosObject.optionsHeader, 0, PDFCosObject.optionsID);

            // The base writer emits the dictionary content and gets this object's number as the
            // offset passed to nested objects.
            base.InsertTreeNode(options, this.objNumber);
            options.ConnectQueue.Write(PDFCosObject.variableLength, 0, PDFCosObject.logInstance);
        }
        
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			// An indirect dictionary matches only another indirect dictionary, never a plain
			// dictionary with the same entries.
			if (!(objectToMatch is PDFCosDictionaryContainer))
			{
				return false;
			}

			return base.IsLogicalMatch(objectToMatch);
		}
	}
}
