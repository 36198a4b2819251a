using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines PDF graphic space coordinates container
    /// </summary>
    public class CommandTable : ConfigTable
    {
        /// <summary>
        /// Field for <value>x</value> value
        /// </summary>
        private double rootVariable;

        /// <summary>
        /// Field for <value>x1</value> value
        /// </summary>
        private double versionMap;

        /// <summary>
        /// Field for <value>y</value> value
        /// </summary>
        private double pathCollection;

        /// <summary>
        /// Field for <value>y1</value> value
        /// </summary>
        private double reasonList;

        /// <summary>
        /// Field for <value>width</value> value
        /// </summary>
        private double logCount;

        /// <summary>
        /// Field for <value>height</value> value
        /// </summary>
        private double nodeInitialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandTable"/> class
        /// </summary>
        public CommandTable()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653369))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandTable"/> class
        /// </summary>
        /// <param name="keywordsID">A value for <value>x</value></param>
        /// <param name="windowAvailable">A value for <value>x1</value></param>
        /// <param name="firstCategory">A value for <value>y</value></param>
        /// <param name="lastHandler">A value for <value>y1</value></param>
        /// <param name="previousLock">A value for <value>width</value></param>
        /// <param name="uriSet">A value for <value>height</value></param>
        public CommandTable(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653373))
        {
            // Constructor argument order is x, x1, y, y1, width, height. Callers passing x, y,
            // width, height order would swap values silently.
            rootVariable = keywordsID;
            versionMap = windowAvailable;
            pathCollection = firstCategory;
            reasonList = lastHandler;
            logCount = previousLock;
            nodeInitialized = uriSet;
        }

        /// <summary>
        /// Gets or sets coordinate <value>x</value>
        /// </summary>
        public double ClearDisk
        {
            get
            {
                // ClearDisk maps to the x field.
                return rootVariable;
            }

            set
            {
                rootVariable = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>x1</value>
        /// </summary>
        public double RemoveFile
        {
            get
            {
                // RemoveFile maps to the x1 field.
                return versionMap;
            }

            set
            {
                versionMap = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>y</value>
        /// </summary>
        public double BatchBuildEditor
        {
            get
            {
                // BatchBuildEditor maps to the y field.
                return pathCollection;
            }

            set
            {
                pathCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>y1</value>
        /// </summary>
        public double CheckContext
        {
            get
            {
                // CheckContext maps to the y1 field.
                return reasonList;
            }

            set
            {
                reasonList = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>width</value>
        /// </summary>
        public double BatchBuildPciture
        {
            get
            {
                // BatchBuildPciture maps to the width field.
                return logCount;
            }

            set
            {
                logCount = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>height</value>
        /// </summary>
        public double ProcessActivity
        {
            get
            {
                // ProcessActivity maps to the height field.
                return nodeInitialized;
            }

            set
            {
                nodeInitialized = value;
            }
        }

        /// <summary>
        /// Updates graphic state
        /// </summary>
        /// <param name="keywordsID">Stream to update state to</param>
        internal override void PublishSolution(System.IO.Stream keywordsID)
        {
            // Write out numbers
            double[] values = new double[QueueHelper.SearchFile(1653341)];
            // The slot for each field comes from a lookup index. All six indexes must be distinct
            // and below the array length, or a value is lost or an exception is thrown.
            values[QueueHelper.SearchFile(1653345)] = rootVariable;
            values[QueueHelper.SearchFile(1653349)] = versionMap;
            values[QueueHelper.SearchFile(1653353)] = pathCollection;
            values[QueueHelper.SearchFile(1653357)] = reasonList;
            values[QueueHelper.SearchFile(1653361)] = logCount;
            values[QueueHelper.SearchFile(1653365)] = nodeInitialized;
            // The numbers are written before the base state, so the base output follows them in
            // the stream. Reordering these two writes changes the output.
            PaneSerializer.RebuildToolbar(keywordsID, values);

            // Update base
            base.PublishSolution(keywordsID);
        }
    }
}
