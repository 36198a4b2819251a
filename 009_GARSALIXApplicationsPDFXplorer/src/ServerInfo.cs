/*
 * Holds a set of public numeric, flag and array fields, all hidden from editor completion by
 * EditorBrowsable(Never). It has a default constructor and a copy constructor. The default
 * constructor allocates two arrays whose sizes come from ProcessOutline and leaves
 * syncObjectEnabled null. The copy constructor gives the new instance freshly allocated arrays, so
 * writing to the copy's arrays leaves the original's arrays unchanged.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerInfo
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double wrapperSet;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LineLayout colorInitialized;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ComponentType childCaption;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double idInstance;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double currentCategory;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] containerHandle;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] outputInitialized;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int rootName;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int managerID;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool propStoreCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] syncObjectEnabled;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double activeCancel;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool outputHandle;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int captionToken;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double messageMap;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double valuesCount;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double queryHeader;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ServerInfo()
        {
            // Only containerHandle and outputInitialized are allocated here. syncObjectEnabled
            // stays null until something assigns it.
            this.containerHandle = new double[FileStream.ProcessOutline(78322)];
            this.outputInitialized = new double[FileStream.ProcessOutline(78326)];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ServerInfo(ServerInfo wrapperSet)
        {
            this.wrapperSet = wrapperSet.wrapperSet;
            // colorInitialized and childCaption are assigned as they are, not cloned.
            this.colorInitialized = wrapperSet.colorInitialized;
            this.childCaption = wrapperSet.childCaption;
            this.idInstance = wrapperSet.idInstance;
            this.currentCategory = wrapperSet.currentCategory;
            // The copy allocates a new array and copies a fixed count of elements given by
            // ProcessOutline. Array.Copy throws if the source array is null or shorter than that
            // count.
            this.containerHandle = new double[FileStream.ProcessOutline(78330)];
            Array.Copy(wrapperSet.containerHandle, this.containerHandle, FileStream.ProcessOutline(78334));
            this.outputInitialized = new double[FileStream.ProcessOutline(78338)];
            Array.Copy(wrapperSet.outputInitialized, this.outputInitialized, FileStream.ProcessOutline(78342));
            this.rootName = wrapperSet.rootName;
            this.managerID = wrapperSet.managerID;
            this.propStoreCount = wrapperSet.propStoreCount;
            // A null source array stays null in the copy. Otherwise it is copied at its full
            // length, whatever that length is.
            if (wrapperSet.syncObjectEnabled != null)
            {
                this.syncObjectEnabled = new double[wrapperSet.syncObjectEnabled.Length];
                Array.Copy(wrapperSet.syncObjectEnabled, this.syncObjectEnabled,
                    this.syncObjectEnabled.Length);
            }
            this.activeCancel = wrapperSet.activeCancel;
            this.outputHandle = wrapperSet.outputHandle;
            this.captionToken = wrapperSet.captionToken;
            this.messageMap = wrapperSet.messageMap;
            this.valuesCount = wrapperSet.valuesCount;
            this.queryHeader = wrapperSet.queryHeader;
        }
    }
}
