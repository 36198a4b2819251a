/*
 * Holds loaded data and lookup tables and maps codes through them. StoreInvoker bundles a
 * ControlStream read from a stream with flags, a coordinate array and reference arrays;
 * ReferenceAttribute keeps flat int tables, default records and a linked StoreInvoker. ResolvePane
 * builds a StoreInvoker, IncreaseForm attaches it to a ReferenceAttribute, and UncheckDevice then
 * maps a code through the optional ProcessList, the linked ControlStream and the SearchLine table.
 * DeleteEditor and CopyProcess fetch fixed-width records by code through DisableAddin, falling
 * back to defaults set up in the constructor, with every numeric constant taken from QueueHelper.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Plain holder whose properties each read and write one backing field; the one behavior is
    /// producing transformed coordinates and building an instance from a stream.
    /// </summary>
    internal class StoreInvoker
    {
        private ControlStream keywordsID;
        private bool windowAvailable;
        private bool firstCategory;
        private bool lastHandler;
        private double[] previousLock;
        private bool uriSet;
        private ReferenceInfo[] urlCollection;
        private int[] urlLength;

        public StoreInvoker()
        {
        }

        internal ControlStream DeployEditor
        {
            get { return this.keywordsID; }
            set { this.keywordsID = value; }
        }

        internal bool LoadOutline
        {
            get { return this.windowAvailable; }
            set { this.windowAvailable = value; }
        }

        internal bool ToggleBitmap
        {
            get { return this.firstCategory; }
            set { this.firstCategory = value; }
        }

        internal bool IncreaseXmlFile
        {
            get { return this.lastHandler; }
            set { this.lastHandler = value; }
        }

        internal double[] OpenNetwork
        {
            get { return this.previousLock; }
            set { this.previousLock = value; }
        }

        internal bool ListActivity
        {
            get { return this.uriSet; }
            set { this.uriSet = value; }
        }

        internal ReferenceInfo[] AttachView
        {
            get { return this.urlCollection; }
            set { this.urlCollection = value; }
        }

        internal int[] ExitProject
        {
            get { return this.urlLength; }
            set { this.urlLength = value; }
        }

        /// <summary>
        /// Works on a clone of OpenNetwork, so TransformPoints changes only the returned copy and
        /// the stored array keeps its original values; the incoming array argument is replaced, and
        /// OpenNetwork must be set first or Clone fails.
        /// </summary>
        internal double[] CheckBookmark(int keywordsID, AffineTransform windowAvailable, double[] firstCategory)
        {
            firstCategory = (double[])this.previousLock.Clone();
            windowAvailable.TransformPoints(firstCategory);

            return firstCategory;
        }

        /// <summary>
        /// Builds a StoreInvoker from a stream, passing the stream, both strings, the int and the
        /// last two flags to ControlStream.SaveAddin.
        /// </summary>
        internal static StoreInvoker ResolvePane(Stream keywordsID, string windowAvailable, string firstCategory, int lastHandler, bool previousLock, bool uriSet, bool urlCollection)
        {
            StoreInvoker storeInvoker = new StoreInvoker();

            try
            {
                // Any exception from SaveAddin is swallowed, leaving DeployEditor null;
                // UncheckDevice then returns codes unchanged instead of mapping them.
                storeInvoker.DeployEditor = ControlStream.SaveAddin(keywordsID, windowAvailable, firstCategory, lastHandler, uriSet, urlCollection);             
            }
            catch { }

            // Set after the try block, so ListActivity holds the given flag even when loading
            // failed.
            storeInvoker.ListActivity = previousLock;
            return storeInvoker;
        }
    }

    /// <summary>
    /// Holds numeric metrics, flat lookup tables and their default records, plus the StoreInvoker
    /// whose ControlStream UncheckDevice maps codes through.
    /// </summary>
    internal class ReferenceAttribute
    {
        private int keywordsID;
        private double windowAvailable;
        private double firstCategory;
        private double lastHandler;
        private double previousLock;
        private double uriSet;
        private double urlCollection;
        private StoreInvoker urlLength;
        private bool firstPropStore;
        private bool linePosition;
        private ProcessList managerCache;
        private ProcessList activeWrapper;
        private ProcessList nextUrl;
        private ushort[] activePropStore;
        private ushort[] rootVariable;
        private int[] versionMap;
        private int[] pathCollection;
        private int[] reasonList;
        private int[] logCount;

        internal ReferenceAttribute()
        {
            // Default record for the GenerateRegistry table, sized and partly filled from
            // QueueHelper values; DisableAddin copies it out when a code is not found in
            // DisconnectBitmap.
            int[] defaultMetrics = new int[QueueHelper.SearchFile(102553)];
            defaultMetrics[QueueHelper.SearchFile(102557)] = QueueHelper.SearchFile(102561);
            defaultMetrics[QueueHelper.SearchFile(102565)] = QueueHelper.SearchFile(102569);
            this.versionMap = defaultMetrics;
            // Default record for CheckDialog, filled by QueueHelper.BuildFile, used as the
            // fallback when ExitDevice has no match.
            int[] defaultVerticalMetrics = new int[QueueHelper.SearchFile(102573)];
            QueueHelper.BuildFile(defaultVerticalMetrics, 102577);
            this.reasonList = defaultVerticalMetrics;
            this.rootVariable = new ushort[QueueHelper.SearchFile(102598)];
            this.linePosition = QueueHelper.SearchFile(102602) != 0;
        }

        internal int JoinStub
        {
            get { return this.keywordsID; }
            set { this.keywordsID = value; }
        }

        internal double FormatTextFile
        {
            get { return this.windowAvailable; }
            set { this.windowAvailable = value; }
        }

        internal double DisableOutline
        {
            get { return this.firstCategory; }
            set { this.firstCategory = value; }
        }

        internal double SortEmulator
        {
            get { return this.lastHandler; }
            set { this.lastHandler = value; }
        }

        internal double PublishReference
        {
            get { return this.previousLock; }
            set { this.previousLock = value; }
        }

        internal double BatchBuildToolbar
        {
            get { return this.uriSet; }
            set { this.uriSet = value; }
        }

        internal double BuildDevice
        {
            get { return this.urlCollection; }
            set { this.urlCollection = value; }
        }

        internal StoreInvoker IncreaseForm
        {
            get { return this.urlLength; }
            set { this.urlLength = value; }
        }

        internal bool SaveComponent
        {
            get { return this.firstPropStore; }
            set { this.firstPropStore = value; }
        }

        internal bool NavigateAssembly
        {
            get { return this.linePosition; }
            set { this.linePosition = value; }
        }

        internal ProcessList UncheckTextFile
        {
            get { return this.managerCache; }
            set { this.managerCache = value; }
        }

        internal ProcessList AllocateNode
        {
            get { return this.activeWrapper; }
            set { this.activeWrapper = value; }
        }

        internal ProcessList EnableWindow
        {
            get { return this.nextUrl; }
            set { this.nextUrl = value; }
        }

        internal ushort[] SearchLine
        {
            get { return this.activePropStore; }
            set { this.activePropStore = value; }
        }

        internal ushort[] SelectResource
        {
            get { return this.rootVariable; }
            set { this.rootVariable = value; }
        }

        internal int[] GenerateRegistry
        {
            get { return this.versionMap; }
            set { this.versionMap = value; }
        }

        internal int[] DisconnectBitmap
        {
            get { return this.pathCollection; }
            set { this.pathCollection = value; }
        }

        internal int[] CheckDialog
        {
            get { return this.reasonList; }
            set { this.reasonList = value; }
        }

        internal int[] ExitDevice
        {
            get { return this.logCount; }
            set { this.logCount = value; }
        }

        /// <summary>
        /// Looks the code up in DisconnectBitmap with GenerateRegistry as the default and as the
        /// record width; the result tells whether a real record was found.
        /// </summary>
        internal bool DeleteEditor(int keywordsID, double[] windowAvailable)
        {
            return this.DisableAddin(keywordsID, windowAvailable, this.pathCollection, this.versionMap);
        }

        /// <summary>
        /// Looks the code up in ExitDevice first, writing into the caller's array, and only derives
        /// a value from the other table when that lookup's result matches the QueueHelper constant.
        /// </summary>
        internal void CopyProcess(int keywordsID, double[] windowAvailable)
        {
            if ((this.DisableAddin(keywordsID, windowAvailable, this.logCount, this.reasonList) ? 1 : 0) == QueueHelper.SearchFile(102473))
            {
                // A scratch array receives the DisconnectBitmap record so the caller's array keeps
                // the rest of the ExitDevice default.
                double[] widths = new double[QueueHelper.SearchFile(102477)];
                this.DisableAddin(keywordsID, widths, this.pathCollection, this.versionMap);
                // One slot of the caller's array is replaced by a value from the scratch record
                // divided by a QueueHelper constant.
                windowAvailable[QueueHelper.SearchFile(102481)] = widths[QueueHelper.SearchFile(102485)] / QueueHelper.ToggleAssistant(102489);
            }
        }

        /// <summary>
        /// Searches firstCategory as a flat array of records, each lastHandler.Length entries wide,
        /// for the record whose range holds the code, copying it into windowAvailable; otherwise
        /// lastHandler is copied as the default. For example, a width of 3 and 12 entries give 4
        /// records starting at offsets 0, 3, 6 and 9.
        /// </summary>
        internal bool DisableAddin(int keywordsID, double[] windowAvailable, int[] firstCategory, int[] lastHandler)
        {
            int num1 = lastHandler.Length;
            bool flag = QueueHelper.SearchFile(102497) != 0;
            // With no table, the default record is always copied.
            if (firstCategory == null)
            {
                Array.Copy(lastHandler, windowAvailable, num1);
            }
            else
            {
                int index1 = QueueHelper.SearchFile(102501);
                // The upper bound is derived from the number of records, which is the table length
                // divided by the record width.
                int num2 = firstCategory.Length / num1 - QueueHelper.SearchFile(102505);
                while ((index1 > num2 ? 1 : 0) == QueueHelper.SearchFile(102533))
                {
                    // The midpoint comes from shifting the sum of both bounds; each step drops the
                    // half that cannot hold the code, so records must be sorted by their range
                    // fields.
                    int index2 = index1 + num2 >> QueueHelper.SearchFile(102509);
                    // The record's first entry is compared as the lower end of its range, and the
                    // entry at a QueueHelper offset as the upper end.
                    if (keywordsID < firstCategory[num1 * index2])
                    {
                        num2 = index2 - QueueHelper.SearchFile(102513);
                    }
                    else if (keywordsID > firstCategory[num1 * index2 + QueueHelper.SearchFile(102517)])
                    {
                        index1 = index2 + QueueHelper.SearchFile(102521);
                    }
                    else
                    {
                        // Copies the matching record whole into the output and marks the lookup as
                        // found.
                        Array.Copy(firstCategory, num1 * index2, windowAvailable, QueueHelper.SearchFile(102525), num1);
                        flag = QueueHelper.SearchFile(102529) != 0;
                        break;
                    }
                }
                // Unless the search found a record, the default overwrites the output, so the
                // caller always gets a full record.
                if ((flag ? 1 : 0) == QueueHelper.SearchFile(102537))
                    Array.Copy(lastHandler, windowAvailable, num1);
            }
            return flag;
        }

        /// <summary>
        /// Maps a code through the linked StoreInvoker; IncreaseForm must be set, since its
        /// DeployEditor is read without a check.
        /// </summary>
        internal int UncheckDevice(int keywordsID)
        {
            if (this.urlLength.DeployEditor != null)
            {
                // Both mapping steps run only when a ProcessList is attached; the ProcessList
                // result feeds ControlStream.TestConfig.
                if (this.nextUrl != null)
                {
                    keywordsID = this.nextUrl.ResolvePane(keywordsID);
                    keywordsID = this.urlLength.DeployEditor.TestConfig(keywordsID);
                }
                // The SearchLine table is consulted only when it exists and the code is within its
                // length; then the outcome depends on comparing the code with a QueueHelper bound,
                // otherwise on another QueueHelper value.
                if ((byte)(!(this.activePropStore != null && keywordsID < this.activePropStore.Length) ? QueueHelper.SearchFile(102549) : (keywordsID < QueueHelper.SearchFile(102541) ? 1 : 0) == QueueHelper.SearchFile(102545) ? 1 : 0) != 0)
                {
                    return this.activePropStore[keywordsID];
                }
                // Without a table entry, the code from the mapping steps is returned as is.
                return keywordsID;
            }
            else
            {
                return keywordsID;
            }
        }

    }
}
