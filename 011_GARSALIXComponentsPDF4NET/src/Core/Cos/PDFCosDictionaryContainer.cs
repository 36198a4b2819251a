/*
 * Wraps a PDF dictionary as a numbered indirect object and runs its part in a save pass. Each pass
 * is identified by a MethodSite whose EditPath serves as a pass id. The container stores the last
 * id seen by three separate steps (traversal marking, number assignment, writing), so the checked
 * entry points act at most once per pass for this object. Number assignment either takes the next
 * free number or, when HideReference is set and a physical number is known, reuses that physical
 * number. Writing then records the output offset under the assigned number before emitting the
 * dictionary.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Represents a PDF dictionary container.
    /// </summary>
    public class PDFCosDictionaryContainer : PDFCosDictionary, Win.ResourceManager
    {
        #region members

        /// <summary>
        /// Get or set the object number of this container
        /// </summary>
        private long number;

        /// <summary>
        /// Get or set the equence number of this container
        /// </summary>
        private long sequenceNumber;

        /// <summary>
        /// Get or set the physical object number of this container
        /// </summary>
        private long physicalObjectNumber;

        /// <summary>
        /// Original object number of this container
        /// </summary>
        private long originalObjectNumber;

        /// <summary>
        /// Get or set the id of process
        /// </summary>
        protected int processContextID;

        /// <summary>
        /// Get or set the id of setting the object number
        /// </summary>
        protected int setObjectNumberContextID;

        /// <summary>
        /// Get or set the id of saving
        /// </summary>
        protected int saveContextID;

        #endregion

        #region PDFCosDictionaryContainer(public)

        public PDFCosDictionaryContainer()
            : base()
        {
            // A physical number of 0 means none is known, and RebuildSolution then hands out a
            // fresh number even when HideReference is set.
            physicalObjectNumber = 0L;
            // Tags the object as Cos, and the PartitionLoader walks rely on this tag to cast it to
            // PDFCosDictionaryContainer and follow its entries.
            nextLock = PDFCosObjectType.Cos;
        }

        #endregion

        #region PDFCosDictionaryContainer(intenral)

        internal PDFCosDictionaryContainer(System.Collections.Generic.Dictionary<PDFCosName, PDFCosObject> entries)
            : base(entries)
        {
            physicalObjectNumber = 0L;
            nextLock = PDFCosObjectType.Cos;
        }

        internal PDFCosDictionaryContainer(params PDFCosObject[] entries)
            : base(entries)
        {
            physicalObjectNumber = 0L;
            nextLock = PDFCosObjectType.Cos;
        }

        #endregion

        #region public API

        /// <summary>
        /// Copies the source dictionary's entries key by key into the new container, and clears
        /// EnableDockingPane so that SaveDirectory decides from HideReference and the number
        /// comparison alone.
        /// </summary>
        public PDFCosDictionaryContainer(PDFCosDictionary dictionary)
        {
            physicalObjectNumber = 0L;
            nextLock = PDFCosObjectType.Cos;
            foreach (string cs in dictionary.Keys)
            {
                this[cs] = dictionary[cs];
            }
            EnableDockingPane = false;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Get or set the object number of this container
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long Number
        {
            get
            {
                return number;
            }
            set { }
        }

        /// <summary>
        /// FreeEditor is the internal read-write view of the assigned object number, the same field
        /// that Number returns.
        /// </summary>
        internal long FreeEditor
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// Gets or sets the sequence number
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
            internal set
            {
                sequenceNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical object number 
        /// </summary>
        internal long ConnectDisk
        {
            get
            {
                return physicalObjectNumber;
            }
            set
            {
                physicalObjectNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the original object number.
        /// </summary>
        public long OriginalObjectNumber
        {
            get
            {
                return originalObjectNumber;
            }
            internal set
            {
                originalObjectNumber = value;
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Empties the entry storage in place, while the assigned numbers and pass ids stay as they
        /// were.
        /// </summary>
        internal override void SortPartition()
        {

            ListMemory.Clear();
        }

        /// <summary>
        /// Assigns this object's number once per pass and returns the next free number, which the
        /// caller passes on to the next object. Example: with nextObjectNumber 5 and HideReference
        /// off, number becomes 5 and 6 is returned. A repeat call in the same pass leaves number
        /// alone and returns 5. With HideReference on and physical number 12, number becomes 12 and
        /// 5 comes back unchanged.
        /// </summary>
        internal virtual long RebuildSolution(Win.MethodSite saveContext, long nextObjectNumber)
        {
            if (saveContext.EditPath != setObjectNumberContextID)
            {
                setObjectNumberContextID = saveContext.EditPath;
                if (!saveContext.HideReference)
                {
                    this.number = nextObjectNumber; nextObjectNumber++;
                }
                else if (this.physicalObjectNumber == 0L)
                {
                    this.number = nextObjectNumber; nextObjectNumber++;
                }
                else
                {
                    this.number = this.physicalObjectNumber;
                }
            }
            return nextObjectNumber;
        }

        /// <summary>
        /// Marks this object visited for the pass, returning true only on the first call with a
        /// given EditPath and false on repeats.
        /// </summary>
        public bool ProcessObject(Object saveContext)
        {
            var v = saveContext as Win.MethodSite;
            bool retval = !(processContextID == v.EditPath);
            processContextID = v.EditPath;
            return retval;
        }

        /// <summary>
        /// Reads the visited mark without changing it.
        /// </summary>
        internal bool ViewEditor(int contextID)
        {
            return processContextID == contextID;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumber(Object saveContext, long objectNumber)
        {
            return RebuildSolution(saveContext as Win.MethodSite, objectNumber);
        }

        /// <summary>
        /// Assigns the number unconditionally but still stores the pass id, so a later checked call
        /// in the same pass keeps this number; the return value is objectNumber plus one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumberNoCheck(Object saveContext, long objectNumber)
        {
            setObjectNumberContextID = (saveContext as Win.MethodSite).EditPath;
            this.number = objectNumber;
            return objectNumber += 1;
        }

        /// <summary>
        /// Writes only when EnableDockingPane is set, HideReference is off, or the assigned number
        /// differs from the physical one, and then only once per pass. Example: with HideReference
        /// on, physical 12, assigned 12 and EnableDockingPane off, nothing is written.
        /// </summary>
        internal override void SaveDirectory(Win.MethodSite saveContext, long objectNumber)
        {
            if (EnableDockingPane || (!saveContext.HideReference || this.ConnectDisk != this.FreeEditor))
            {
                if (saveContext.EditPath != saveContextID)
                {
                    WriteNoCheck(saveContext, objectNumber);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Write(Object saveContext, long objectNumber)
        {
            SaveDirectory(saveContext as Win.MethodSite, objectNumber);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void WriteNoCheck(Object saveContextObj, long objectNumber)
        {
            var v = saveContextObj as Win.MethodSite;
            saveContextID = (v).EditPath;
            // The offset is recorded before any byte is emitted, so InsertDisk maps the object
            // number to the position where this object's output starts.
            v.InsertDisk[this.number] = v.UncheckAspect.Position;
            Win.ToolboxService.ToggleFunction(v.UncheckAspect, new long[] { this.number });
            v.UncheckAspect.Write(childOptions, 0, rootUserData);
            base.SaveDirectory(v, this.number);
            v.UncheckAspect.Write(idCache, 0, namesCollection);
        }

        /// <summary>
        /// Both objects must be containers, and then the base dictionary comparison decides.
        /// </summary>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            if (!(objectToMatch is PDFCosDictionaryContainer))
            {
                return false;
            }
            return base.IsLogicalMatch(objectToMatch);
        }

        #endregion
    }
}
