/*
 * Looks up rows of numbers in flat integer tables by code range, and maps integer codes through
 * optional translation steps. DisableDisk does the core work: it binary-searches a table whose
 * rows are as wide as a supplied default row. It then copies the matching row into a double array,
 * or copies the default row when nothing matches. ToggleCommand searches queryHeader with the
 * 15-wide valuesCount default. UnregisterForm first searches currentColor with the 77-wide
 * propStoreAvailable default and then falls back to queryHeader. PrintNode passes a code through
 * outputHandle, rootName.ResolveControl and the captionToken table, all of which are set only
 * through the properties.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    internal class ConditionToken
    {


        private int wrapperSet;

        private double colorInitialized;

        private double childCaption;

        private double idInstance;

        private double currentCategory;

        private double containerHandle;

        private double outputInitialized;

        private ActivityProvider rootName;

        private bool managerID;

        private bool propStoreCount;

        private ServerLayout syncObjectEnabled;

        private ServerLayout activeCancel;

        private ServerLayout outputHandle;

        /// <summary>
        /// Translation table for PrintNode: a code below both its length and 256 is replaced by the
        /// entry at that index.
        /// </summary>
        private ushort[] captionToken;

        private ushort[] messageMap;

        /// <summary>
        /// Default row for the queryHeader lookup; its length of 15 sets the row width that
        /// queryHeader must be laid out in.
        /// </summary>
        private int[] valuesCount;

        /// <summary>
        /// Flat table of 15-wide rows searched by ToggleCommand and UnregisterForm; each row's
        /// first two values are the inclusive low and high bounds of a code range, and rows must be
        /// in ascending, non-overlapping order for the binary search to find them.
        /// </summary>
        private int[] queryHeader;

        /// <summary>
        /// Default row for the currentColor lookup; its 77 entries set that table's row width.
        /// </summary>
        private int[] propStoreAvailable;

        /// <summary>
        /// Flat table of 77-wide rows searched first by UnregisterForm, with the same two range
        /// columns at the start of each row as queryHeader.
        /// </summary>
        private int[] currentColor;

        internal ConditionToken()
        {
            // Default row begins with 0 and 1 in the two range columns; the whole row is copied
            // out whenever no queryHeader row matches.
            this.valuesCount = new int[15] { 0, 1, -1, -1, -1, -1, -1, -1, -1, 0, 0, 0, 0, 0, 0 };
            this.propStoreAvailable = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, -2, 8, 9, 24, 179, 10, 179, 11, 15, 18, 20, 22, -4, 179, 179, 179, 179, 179, 179, 179, 179, 179, 179, 179, 179, 179, -3, 16, 19, 23, -23, 179, 179, 179, 179, 179, 179, -5, 13, -13, 39, 48, 49, 50, 51, 54, 55, 56, 67, 72, 73, 75, 82, 83, 84, 87, 91, 92, 93, 95, 96, 97, 98, 99, 101, 102, 103, 104, 179 };
            this.messageMap = new ushort[256];
            // CheckMenuItem therefore starts as true, while SortToolbar starts as false.
            this.propStoreCount = true;
        }

        internal int UpdateAction
        {
            get
            {
                return wrapperSet;
            }
            set
            {
                wrapperSet = value;
            }
        }

        internal double FormatConfig
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }

        internal double GenerateDialog
        {
            get
            {
                return childCaption;
            }
            set
            {
                childCaption = value;
            }
        }

        internal double SaveClient
        {
            get
            {
                return idInstance;
            }
            set
            {
                idInstance = value;
            }
        }

        internal double EnableCommand
        {
            get
            {
                return currentCategory;
            }
            set
            {
                currentCategory = value;
            }
        }

        internal double NavigateOptions
        {
            get
            {
                return containerHandle;
            }
            set
            {
                containerHandle = value;
            }
        }

        internal double EditDockingPane
        {
            get
            {
                return outputInitialized;
            }
            set
            {
                outputInitialized = value;
            }
        }

        internal ActivityProvider ClearPage
        {
            get
            {
                return rootName;
            }
            set
            {
                rootName = value;
            }
        }

        internal bool SortToolbar
        {
            get
            {
                return managerID;
            }
            set
            {
                managerID = value;
            }
        }

        internal bool CheckMenuItem
        {
            get
            {
                return propStoreCount;
            }
            set
            {
                propStoreCount = value;
            }
        }

        internal ServerLayout QuoteServer
        {
            get
            {
                return syncObjectEnabled;
            }
            set
            {
                syncObjectEnabled = value;
            }
        }

        internal ServerLayout ListDatabase
        {
            get
            {
                return activeCancel;
            }
            set
            {
                activeCancel = value;
            }
        }

        internal ServerLayout AttachWindow
        {
            get
            {
                return outputHandle;
            }
            set
            {
                outputHandle = value;
            }
        }

        internal ushort[] ReplaceWindow
        {
            get
            {
                return captionToken;
            }
            set
            {
                captionToken = value;
            }
        }

        internal ushort[] InsertGroup
        {
            get
            {
                return messageMap;
            }
            set
            {
                messageMap = value;
            }
        }

        internal int[] IncreaseStub
        {
            get
            {
                return valuesCount;
            }
            set
            {
                valuesCount = value;
            }
        }

        internal int[] RegisterSymbol
        {
            get
            {
                return queryHeader;
            }
            set
            {
                queryHeader = value;
            }
        }

        internal int[] DisconnectBitmap
        {
            get
            {
                return propStoreAvailable;
            }
            set
            {
                propStoreAvailable = value;
            }
        }

        internal int[] RebuildMethod
        {
            get
            {
                return currentColor;
            }
            set
            {
                currentColor = value;
            }
        }

        /// <summary>
        /// Fills colorInitialized with the queryHeader row whose range holds the code, or with
        /// valuesCount, and reports whether a row matched; the array needs at least 15 entries.
        /// While queryHeader is null the default is copied and false is returned.
        /// </summary>
        internal bool ToggleCommand(int wrapperSet, double[] colorInitialized)
        {
            return DisableDisk(wrapperSet, colorInitialized, queryHeader, valuesCount);
        }

        /// <summary>
        /// Tries the 77-wide currentColor table first, so colorInitialized needs at least 77
        /// entries. On a miss it already holds the propStoreAvailable default, and only element 0
        /// is then replaced using the queryHeader lookup.
        /// </summary>
        internal void UnregisterForm(int wrapperSet, double[] colorInitialized)
        {
            if (DisableDisk(wrapperSet, colorInitialized, currentColor, propStoreAvailable) == false)
            {
                // Scratch buffer of one full row. DisableDisk copies a full row of
                // valuesCount.Length (15) into it, so the buffer is sized to that length.
                double[] d = new double[valuesCount.Length];
                DisableDisk(wrapperSet, d, queryHeader, valuesCount);
                // Divides the first value of the fallback row by 2048; for example d[0] = 4096
                // gives 2.0. If queryHeader also misses, d[0] comes from valuesCount, which is 0
                // with the constructor's default.
                colorInitialized[0] = d[0] / 0x800;
            }
        }

        /// <summary>
        /// Binary search over childCaption treated as rows of idInstance.Length ints, where columns
        /// 0 and 1 are an inclusive range. A match copies the whole row into colorInitialized,
        /// widening each int to double; a miss or a null table copies idInstance instead. For
        /// example, with rows [10,19,...] and [20,29,...], code 25 probes row 0 (m = 0), finds 25
        /// above 19, moves low to 1, then matches row 1 and copies it.
        /// </summary>
        internal bool DisableDisk(int wrapperSet, double[] colorInitialized, int[] childCaption, int[] idInstance)
        {
            int row_width = idInstance.Length;
            bool found = false;
            if (childCaption == null)
            {
                Array.Copy(idInstance, colorInitialized, row_width);
            }
            else
            {
                int low = 0;
                // Trailing entries that do not fill a row are ignored because the division
                // truncates; a table shorter than one row gives high = -1, so the loop is skipped
                // and the default is returned.
                int high = childCaption.Length / row_width - 1;
                while (low <= high)
                {
                    int m = (low + high) >> 1;
                    if (wrapperSet < childCaption[row_width * m])
                    {
                        high = m - 1;
                    }
                    else if (wrapperSet > childCaption[row_width * m + 1])
                    {
                        low = m + 1;
                    }
                    else
                    {
                        Array.Copy(childCaption, row_width * m, colorInitialized, 0, row_width);
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    Array.Copy(idInstance, colorInitialized, row_width);
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the code unchanged unless rootName.ResolveControl is set, so ClearPage must be
        /// assigned before the first call. When outputHandle is also set, LoadDrive and then
        /// ResolveControl.GenerateTemplate map the code. The captionToken remap is applied whether
        /// or not that mapping ran.
        /// </summary>
        internal int PrintNode(int wrapperSet)
        {
            if (rootName.ResolveControl != null)
            {
                if (outputHandle != null)
                {
                    wrapperSet = outputHandle.LoadDrive(wrapperSet);
                    wrapperSet = rootName.ResolveControl.GenerateTemplate(wrapperSet);
                }
                // The table applies only to codes under 256 that are within its length; for
                // example, with a 300-entry table, code 280 is returned as is.
                if ((captionToken != null) && (wrapperSet < captionToken.Length) && (wrapperSet < 0x100))
                {
                    return captionToken[wrapperSet];
                }
                else
                {
                    return wrapperSet;
                }
            }
            else
            {
                return wrapperSet;
            }
        }
    }
}
